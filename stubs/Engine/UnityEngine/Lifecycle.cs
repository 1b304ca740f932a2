// Stand-in for Unity's engine (internal): finds a MonoBehaviour's message methods (Awake,
// OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy) by reflection, on any
// visibility and in base classes, and calls them the way Unity does (a Start that returns an
// IEnumerator runs as a coroutine):
// an exception thrown by a message is logged to standard error and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class Lifecycle
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, Lifecycle> s_Cache = new Dictionary<Type, Lifecycle>();

        public MethodInfo Awake;
        public MethodInfo OnEnable;
        public MethodInfo Start;
        public MethodInfo FixedUpdate;
        public MethodInfo Update;
        public MethodInfo LateUpdate;
        public MethodInfo OnDisable;
        public MethodInfo OnDestroy;

        public static Lifecycle Of(Type type)
        {
            Lifecycle l;
            if (!s_Cache.TryGetValue(type, out l))
            {
                l = new Lifecycle();
                l.Awake = FindNoArg(type, "Awake");
                l.OnEnable = FindNoArg(type, "OnEnable");
                l.Start = FindNoArg(type, "Start");
                l.FixedUpdate = FindNoArg(type, "FixedUpdate");
                l.Update = FindNoArg(type, "Update");
                l.LateUpdate = FindNoArg(type, "LateUpdate");
                l.OnDisable = FindNoArg(type, "OnDisable");
                l.OnDestroy = FindNoArg(type, "OnDestroy");
                s_Cache[type] = l;
            }
            return l;
        }

        private static MethodInfo FindNoArg(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, Flags, null, Type.EmptyTypes, null);
                if (m != null && !m.IsGenericMethodDefinition)
                {
                    return m;
                }
            }
            return null;
        }

        public static object Invoke(MonoBehaviour target, MethodInfo method, object[] args)
        {
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        public static void Call(MonoBehaviour target, MethodInfo method)
        {
            if (method == null)
            {
                return;
            }
            object result = Invoke(target, method, null);
            IEnumerator routine = result as IEnumerator;
            if (routine != null && target.m_GameObject.activeInHierarchy)
            {
                target.StartCoroutine(routine);
            }
        }
    }
}
