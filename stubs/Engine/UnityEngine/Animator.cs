// Stand-in for Unity's engine: Animator, AnimatorStateInfo, RuntimeAnimatorController and
// AnimationClip. Nothing is animated; an Animator keeps its current state and a clock: a state
// lasts its controller's first clip's length (a placeholder clip: 1 second), normalizedTime runs
// from 0 at the state's start (creation, Play or SetTrigger) with scaled time times speed and
// Update(dt); Play(state, layer, normalizedTime) starts the state at that point.
using System;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        [SerializeField] private AnimationClip[] m_Clips;

        public RuntimeAnimatorController()
        {
            AnimationClip clip = new AnimationClip();
            clip.name = "Default";
            m_Clips = new AnimationClip[] { clip };
        }

        public AnimationClip[] animationClips
        {
            get { return m_Clips; }
        }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public struct AnimatorStateInfo
    {
        internal int m_FullPathHash;
        internal float m_Length;
        internal float m_NormalizedTime;

        public int fullPathHash
        {
            get { return m_FullPathHash; }
        }

        public float normalizedTime
        {
            get { return m_NormalizedTime; }
        }

        public float length
        {
            get { return m_Length; }
        }
    }

    public class Animator : Behaviour
    {
        [SerializeField] private RuntimeAnimatorController m_Controller = new RuntimeAnimatorController();
        [SerializeField] private float m_Speed = 1f;

        [NonSerialized] private int m_StateHash;
        [NonSerialized] private float m_StateStart;
        [NonSerialized] private float m_ExtraTime;

        public Animator()
        {
            m_StateStart = Time.time;
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; }
        }

        public float speed
        {
            get { return m_Speed; }
            set
            {
                // The clock so far keeps its old speed.
                m_ExtraTime = (Time.time - m_StateStart) * m_Speed + m_ExtraTime;
                m_StateStart = Time.time;
                m_Speed = value;
            }
        }

        private static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name)
                {
                    h = (h ^ c) * 16777619;
                }
                return h;
            }
        }

        private float StateLength
        {
            get
            {
                if ((object)m_Controller == null)
                {
                    return 1f;
                }
                AnimationClip[] clips = m_Controller.animationClips;
                return clips != null && clips.Length > 0 && (object)clips[0] != null ? clips[0].length : 1f;
            }
        }

        private void EnterState(int hash, float normalizedTime)
        {
            m_StateHash = hash;
            m_StateStart = Time.time;
            m_ExtraTime = normalizedTime > 0f ? normalizedTime * StateLength : 0f;
        }

        public void Play(string stateName)
        {
            EnterState(StringToHash(stateName), 0f);
        }

        /// <summary>
        /// The layer is ignored, and a normalizedTime of zero or less starts the state at 0,
        /// including Unity's negative-infinity value, which in Unity keeps the current time.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            EnterState(stateNameHash, normalizedTime);
        }

        /// <summary>
        /// Unity only sets a trigger parameter for transitions to read; this stub instead enters a
        /// state whose hash is that of the trigger's name and restarts the clock.
        /// </summary>
        public void SetTrigger(string name)
        {
            EnterState(StringToHash(name), 0f);
        }

        public void Update(float deltaTime)
        {
            m_ExtraTime += deltaTime * m_Speed;
        }

        /// <summary>
        /// layerIndex is ignored, so every layer reports the same single state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float length = StateLength;
            float elapsed = (Time.time - m_StateStart) * m_Speed + m_ExtraTime;
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.m_FullPathHash = m_StateHash;
            info.m_Length = length;
            info.m_NormalizedTime = length > 0f ? elapsed / length : 1f;
            return info;
        }
    }
}
