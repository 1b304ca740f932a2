// Stand-in for Unity's engine: coroutines and the things a coroutine can wait on.
// A coroutine runs up to its first yield inside StartCoroutine, then EngineLoop resumes it:
// null or any other value (next frame), WaitForSeconds (scaled time), WaitForEndOfFrame (after
// LateUpdate), a nested IEnumerator (run to its end first), a Coroutine (until it ends), a
// CustomYieldInstruction (until keepWaiting is false) and an AsyncOperation (until isDone).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        internal string m_MethodName;
        internal bool m_Done;
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        private object m_Wait;
        private float m_WaitUntil;
        private int m_LastFrame = -1;
        private bool m_LastStepAtEndOfFrame;
        private bool m_InStep;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Root = routine;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
        }

        internal bool IsReady(bool endOfFrame)
        {
            if (m_Done || m_InStep)
            {
                return false;
            }
            if (m_Owner.m_Destroyed)
            {
                Stop();
                return false;
            }
            if (m_Wait is WaitForEndOfFrame)
            {
                return endOfFrame && !(m_LastFrame == Time.frameCount && m_LastStepAtEndOfFrame);
            }
            if (endOfFrame || m_LastFrame == Time.frameCount)
            {
                return false;
            }
            if (m_Wait is WaitForSeconds)
            {
                return Time.time >= m_WaitUntil;
            }
            Coroutine other = m_Wait as Coroutine;
            if ((object)other != null)
            {
                return other.m_Done;
            }
            CustomYieldInstruction custom = m_Wait as CustomYieldInstruction;
            if (custom != null)
            {
                return !custom.keepWaiting;
            }
            AsyncOperation op = m_Wait as AsyncOperation;
            if ((object)op != null)
            {
                return op.isDone;
            }
            return true;
        }

        internal void Step()
        {
            m_LastFrame = Time.frameCount;
            m_LastStepAtEndOfFrame = m_Wait is WaitForEndOfFrame;
            m_Wait = null;
            m_InStep = true;
            try
            {
                while (!m_Done)
                {
                    IEnumerator top = m_Stack.Peek();
                    bool more;
                    try
                    {
                        more = top.MoveNext();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                        Stop();
                        return;
                    }
                    if (m_Done)
                    {
                        return;
                    }
                    if (!more)
                    {
                        m_Stack.Pop();
                        if (m_Stack.Count == 0)
                        {
                            Stop();
                            return;
                        }
                        continue;
                    }
                    object y = top.Current;
                    IEnumerator nested = y as IEnumerator;
                    if (nested != null && !(y is CustomYieldInstruction))
                    {
                        m_Stack.Push(nested);
                        continue;
                    }
                    m_Wait = y;
                    WaitForSeconds wfs = y as WaitForSeconds;
                    if (wfs != null)
                    {
                        m_WaitUntil = Time.time + wfs.m_Seconds;
                    }
                    return;
                }
            }
            finally
            {
                m_InStep = false;
            }
        }
    }
}
