// Stand-in for the Unity engine: the frame loop that the scene's start steps, and the messages it sends by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static Dictionary<Object, float> doomed = new Dictionary<Object, float>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // one frame: Start where due, FixedUpdate, physics, Update, invokes, animation, then what was destroyed goes
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var scripts = Live<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var b in scripts.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            scripts.ForEach(b => Send(b, "FixedUpdate"));
            Physics2D.Simulate(deltaTime);
            scripts.ForEach(b => Send(b, "Update"));
            scripts.ForEach(b => b.RunInvokes());
            Live<Animator>().ForEach(a => a.Advance(deltaTime));
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList())
            {
                doomed.Remove(d.Key);
                d.Key.Kill();
            }
        }

        // an empty scene, as when a new one is loaded
        public static void Clear()
        {
            objects.Clear();
            doomed.Clear();
            Resources.assets.Clear();
            Physics2D.Clear();
            Time.time = 0;
        }

        internal static List<T> Live<T>() => objects.Where(g => g.live).SelectMany(g => g.components).OfType<T>().ToList();

        // the method by name, on the most derived class first, private ones of base classes included
        internal static bool Send(object target, string name, params object[] args)
        {
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = key.Item1; t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                }
                methods[key] = m;
            }
            m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            return m != null;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // the scene's set-up registers its resources here, as Unity's Resources folder holds them
        public static void Add(string path, Object asset) => assets[path] = asset;

        public static T Load<T>(string path) where T : Object => assets.TryGetValue(path, out Object a) ? a as T : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;
    }
}
