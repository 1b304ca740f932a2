// Stand-in for Unity's engine: AsyncOperation, something a coroutine can yield on until isDone.
// isDone may be set from another thread (a web request's task).
using System.Threading;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private int m_Done;

        public bool isDone
        {
            get { return Volatile.Read(ref m_Done) != 0; }
        }

        internal void SetDone()
        {
            Volatile.Write(ref m_Done, 1);
        }
    }
}
