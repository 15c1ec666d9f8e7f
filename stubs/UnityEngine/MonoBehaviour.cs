// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with coroutines and Invoke, and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Yield instructions, the Coroutine record and MonoBehaviour's coroutine and Invoke calls,
    /// which hand work to a shared Engine that holds the coroutine and invocation lists; stopping a
    /// coroutine here only sets its done flag.
    /// </summary>
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A running coroutine: a stack of enumerators (a nested IEnumerator runs on top of its caller).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal IEnumerator routine;
        internal string methodName;
        internal object wait;
        internal float waitStart;
        internal int stepFrame = -1;
        internal bool done;
        internal Coroutine() { }
    }

    public class MonoBehaviour : Behaviour
    {

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_destroyed || m_go == null || !m_go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, routine = routine };
            c.stack.Push(routine);
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var e = Engine.Invoke(this, methodName, value) as IEnumerator;
            if (e == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            Coroutine c = StartCoroutine(e);
            if (c != null) c.methodName = methodName;
            return c;
        }
        public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in Engine.coroutines) if (c.owner == (object)this && c.routine == routine) c.done = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == (object)this) routine.done = true; }
        public void StopCoroutine(string methodName) { foreach (Coroutine c in Engine.coroutines) if (c.owner == (object)this && c.methodName == methodName) c.done = true; }
        public void StopAllCoroutines() { foreach (Coroutine c in Engine.coroutines) if (c.owner == (object)this) c.done = true; }

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time, rate = -1 }); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == (object)this); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
