// Stand-in, not Unity: script messages found by name, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        List<Coroutine> coroutines = new List<Coroutine>();

        // Runs the routine at once up to its first yield.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            coroutines.RemoveAll(c => c.routine == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            coroutines.Remove(routine);
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }

        internal void Awaken()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
        }

        // Calls a script message such as Start or Update, where the script has it.
        internal void Call(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }

        // Moves on each routine whose wait is over, once a frame at most.
        internal void StepCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.frame != Host.frame && coroutines.Contains(coroutine))
                {
                    coroutine.waited += Time.deltaTime;
                    if (coroutine.waited + 0.0001f >= coroutine.wait)
                    {
                        Step(coroutine);
                    }
                }
            }
        }

        // A yielded IEnumerator runs nested; the outer routine resumes when it ends.
        void Step(Coroutine coroutine)
        {
            coroutine.frame = Host.frame;
            coroutine.wait = coroutine.waited = 0;
            while (coroutines.Contains(coroutine))
            {
                IEnumerator top = coroutine.running.Peek();
                if (!top.MoveNext())
                {
                    coroutine.running.Pop();
                    if (coroutine.running.Count == 0)
                    {
                        coroutines.Remove(coroutine);
                    }
                }
                else if (top.Current is IEnumerator)
                {
                    coroutine.running.Push((IEnumerator)top.Current);
                }
                else
                {
                    if (top.Current is WaitForSeconds)
                    {
                        coroutine.wait = ((WaitForSeconds)top.Current).seconds;
                    }
                    return;
                }
            }
        }
    }
}
