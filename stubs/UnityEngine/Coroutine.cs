// Stand-in, not Unity: a running routine with the routines nested in it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Coroutine
    {
        internal IEnumerator routine;
        internal Stack<IEnumerator> running = new Stack<IEnumerator>();
        internal float wait, waited;
        internal int frame;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
            running.Push(routine);
        }
    }
}
