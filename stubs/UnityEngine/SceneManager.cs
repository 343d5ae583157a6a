// A stand-in for the Unity engine, which doesn't run here: the build list of scenes, their loading,
// and the frame that the host runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // One builder per build index: it creates the scene's objects and sets their fields.
        public static List<Action> buildList = new List<Action>();
        // The loaded scene's objects, in the order they were made.
        public static List<GameObject> objects = new List<GameObject>();

        internal static int? pendingLoad;
        internal static AsyncOperation loading;
        internal static List<(float due, MonoBehaviour behaviour, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static List<(MonoBehaviour behaviour, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static List<(float due, Object obj)> destroys = new List<(float, Object)>();

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            loading = new AsyncOperation { sceneBuildIndex = sceneBuildIndex };
            return loading;
        }

        // Loads at once: the last scene's objects go, with their pending Invokes, coroutines and
        // Destroys; the builder runs; then Awake on every active behaviour, then Start.
        public static void LoadScene(int sceneBuildIndex)
        {
            objects.ToList().ForEach(o => o.DestroyNow());
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            pendingLoad = null;
            if (loading != null)
            {
                loading.isDone = true;
                loading = null;
            }
            Application.loadedLevel = sceneBuildIndex;
            buildList[sceneBuildIndex]();
            AwakeAndStart();
        }

        public static void RunFrame(float seconds)
        {
            if (loading != null && loading.allowSceneActivation && loading.progress >= 0.9f)
            {
                pendingLoad = loading.sceneBuildIndex;
            }
            else if (loading != null)
            {
                loading.progress = Math.Min(0.9f, loading.progress + 0.1f);
            }
            if (pendingLoad != null)
            {
                LoadScene(pendingLoad.Value);
            }
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            AwakeAndStart();
            ActiveBehaviours().ForEach(b => Send(b, "FixedUpdate"));
            ActiveBehaviours().ForEach(b => Send(b, "Update"));
            foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                Send(invoke.behaviour, invoke.method);
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && (!coroutine.behaviour || !coroutine.routine.MoveNext()))
                {
                    coroutines.Remove(coroutine);
                }
            }
            foreach (var destroy in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(destroy);
                if (destroy.obj is GameObject gameObject)
                {
                    gameObject.DestroyNow();
                }
                destroy.obj.destroyed = true;
            }
        }

        static void AwakeAndStart()
        {
            var behaviours = ActiveBehaviours().Where(b => !b.started).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            foreach (var behaviour in behaviours)
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        // Unity's messages are found by name whatever their access.
        static void Send(MonoBehaviour behaviour, string method)
        {
            if (behaviour)
            {
                behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
            }
        }
    }
}
