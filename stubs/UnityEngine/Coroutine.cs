// Stand-in for Unity's Coroutine, written for this project; not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string byName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waiting;
        double resumeAt;
        int yieldedFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string byName)
        {
            this.owner = owner;
            this.byName = byName;
            stack.Push(routine);
        }

        internal bool Ready => Engine.frameCount > yieldedFrame && Engine.time + 1e-6 >= resumeAt
            && !(waiting is Coroutine inner && !inner.done);

        /// <summary>Runs the routine to its next yield, then sets what it waits for.</summary>
        internal void Advance()
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                waiting = current;
                yieldedFrame = Engine.frameCount;
                // Any value other than WaitForSeconds, a Coroutine or an IEnumerator waits one
                // frame, even Unity's WaitForEndOfFrame, which resumes later in the same frame.
                resumeAt = current is WaitForSeconds w ? Engine.time + w.seconds : 0;
                return;
            }
            done = true;
            Engine.coroutines.Remove(this);
        }
    }
}
