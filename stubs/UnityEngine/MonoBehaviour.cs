// Stands in for the Unity engine: UnityEngine.MonoBehaviour (messages by name, Invoke, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal Messages messages;
        internal Action fixedUpdate, update, lateUpdate;   // bound once: the per-frame calls stay cheap

        // Called once the component sits on its GameObject (AddComponent or Instantiate).
        internal void Born()
        {
            messages = Messages.For(GetType());
            awoken = started = false;
            fixedUpdate = Bind(messages.FixedUpdate); update = Bind(messages.Update); lateUpdate = Bind(messages.LateUpdate);
            if (messages.Ticks) EngineHost.behaviours.Add(this);
            if (owner.activeInHierarchy) Wake();
        }

        internal void Wake()
        {
            awoken = true;
            Send(messages.Awake);
            if (isActiveAndEnabled) Send(messages.OnEnable);
        }

        Action Bind(MethodInfo m)
        {
            if (m == null) return null;
            if (m.ReturnType != typeof(void)) return () => Send(m);
            return (Action)m.CreateDelegate(typeof(Action), this);
        }

        internal void Call(Action call, string what)
        {
            try { call(); }
            catch (Exception e) { EngineHost.LogException(e, GetType().Name + "." + what); }
        }

        internal void Send(MethodInfo m)
        {
            if (m == null) return;
            object r = null;
            try { r = m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null); }
            catch (Exception e) { EngineHost.LogException(e, GetType().Name + "." + m.Name); }
            if (r is IEnumerator routine) StartCoroutine(routine);
        }

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, due = EngineHost.now + time, repeat = repeatRate });
        }
        public void CancelInvoke(string methodName)
        {
            foreach (var inv in EngineHost.invokes)
                if (inv.owner == this && inv.method == methodName) inv.cancelled = true;
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName, value == null ? 0 : 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return StartCoroutine((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }), methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (destroyed || !owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine, methodName);
            EngineHost.coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var co in EngineHost.coroutines) if (co.owner == this && co.methodName == methodName) co.done = true;
        }
    }

    // The messages a script type defines, found once per type by name (public or private, inherited).
    internal sealed class Messages
    {
        public MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy,
            OnBeforeTransformParentChanged, OnTransformParentChanged;
        public bool Ticks;
        static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public static Messages For(Type type)
        {
            if (cache.TryGetValue(type, out var m)) return m;
            m = new Messages();
            foreach (var f in typeof(Messages).GetFields())
                if (f.FieldType == typeof(MethodInfo)) f.SetValue(m, Find(type, f.Name, 0));
            m.Ticks = m.Start != null || m.FixedUpdate != null || m.Update != null || m.LateUpdate != null;
            return cache[type] = m;
        }

        public static MethodInfo Find(Type type, string name, int argCount)
        {
            if (methods.TryGetValue((type, name, argCount), out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == argCount && !mi.ContainsGenericParameters) { found = mi; break; }
            return methods[(type, name, argCount)] = found;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A running coroutine: a stack of iterators (a yielded IEnumerator runs nested) and what it waits on.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waitingOn;
        double wakeAt;
        int yieldFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner; this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Ready
        {
            get
            {
                if (Time.frameCount <= yieldFrame) return false;
                if (waitingOn is WaitForSeconds) return EngineHost.now >= wakeAt - 1e-6;
                if (waitingOn is WWW www) return www.isDone;
                if (waitingOn is Coroutine c) return c.done;
                // Any other yielded object, null included, resumes on a later frame than the one
                // it was yielded in; in Unity an end-of-frame wait resumes within the same frame.
                return true;
            }
        }

        internal void Step()
        {
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    EngineHost.LogException(e, owner.GetType().Name + "." + (methodName ?? IteratorName(top)));
                    done = true; return;
                }
                if (done) return;
                if (!more) { stack.Pop(); if (stack.Count == 0) done = true; continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitingOn = y;
                yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) wakeAt = EngineHost.now + w.seconds;
                return;
            }
        }

        static string IteratorName(IEnumerator e)
        {
            var n = e.GetType().Name;   // compiler names iterators "<Method>d__N"
            int close = n.IndexOf('>');
            return n.StartsWith("<") && close > 1 ? n.Substring(1, close - 1) : n;
        }
    }
}
