// Stand-in of the Unity engine, written from the callers in src/: the engine's messages, found by
// reflection on the (private or public) methods of a type or its bases, cached per type.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        internal sealed class TypeMessages
        {
            internal Action<Object> Awake, OnEnable, OnDisable, Start, Update, LateUpdate, FixedUpdate, OnDestroy;
            internal bool framed;   // has Start, Update, LateUpdate or FixedUpdate
            internal readonly Dictionary<string, MethodInfo> byName = new Dictionary<string, MethodInfo>();
        }

        static readonly Dictionary<Type, TypeMessages> _cache = new Dictionary<Type, TypeMessages>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static TypeMessages Of(Type type)
        {
            if (_cache.TryGetValue(type, out TypeMessages m)) return m;
            m = new TypeMessages
            {
                Awake = Bind(type, "Awake"), OnEnable = Bind(type, "OnEnable"), OnDisable = Bind(type, "OnDisable"),
                Start = Bind(type, "Start"), Update = Bind(type, "Update"), LateUpdate = Bind(type, "LateUpdate"),
                FixedUpdate = Bind(type, "FixedUpdate"), OnDestroy = Bind(type, "OnDestroy"),
            };
            m.framed = m.Start != null || m.Update != null || m.LateUpdate != null || m.FixedUpdate != null;
            _cache[type] = m;
            return m;
        }

        // The method of that name declared in the type or its bases; with wantsArg, one taking a
        // parameter is preferred.
        internal static MethodInfo Find(Type type, string name, bool wantsArg)
        {
            MethodInfo found = null;
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(Declared))
                {
                    int n = mi.GetParameters().Length;
                    if (mi.Name != name || n > 1 || mi.IsGenericMethodDefinition) continue;
                    if (found == null || (n == 1) == wantsArg) found = mi;
                    if ((n == 1) == wantsArg) return found;
                }
            return found;
        }

        static Action<Object> Bind(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                MethodInfo mi = t.GetMethod(name, Declared, null, Type.EmptyTypes, null);
                if (mi == null) continue;
                if (mi.ReturnType != typeof(void)) return o => mi.Invoke(o, null);
                return (Action<Object>)typeof(Messages).GetMethod(nameof(Open), BindingFlags.NonPublic | BindingFlags.Static)
                    .MakeGenericMethod(mi.DeclaringType).Invoke(null, new object[] { mi });
            }
            return null;
        }

        static Action<Object> Open<T>(MethodInfo mi) where T : Object
        {
            var d = (Action<T>)mi.CreateDelegate(typeof(Action<T>));
            return o => d((T)o);
        }

        // Runs one message, printing what it throws as Unity does.
        internal static void Call(Action<Object> message, Object target)
        {
            if (message == null) return;
            try { message(target); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
        }

        internal static void Invoke(Object target, string name) { Send(target, name, null); }

        // SendMessage to one object: returns whether it has a method of that name.
        internal static bool Send(Object target, string name, object value)
        {
            TypeMessages tm = Of(target.GetType());
            string key = value == null ? name : name + "(1)";
            if (!tm.byName.TryGetValue(key, out MethodInfo mi)) tm.byName[key] = mi = Find(target.GetType(), name, value != null);
            if (mi == null) return false;
            object[] args = mi.GetParameters().Length == 1 ? new[] { value } : null;
            Call(o => mi.Invoke(o, args), target);
            return true;
        }
    }
}
