// Stand-in for Unity's engine: ParticleSystem. Emits nothing; it keeps its settings (main module:
// duration 5 s, looping, start lifetime 5 s, Unity's defaults) and a play clock: it plays from its
// creation (play on awake), or from Play(); a non-looping system counts as stopped once duration
// and start lifetime have passed. Play and Stop act on the child systems too, as in Unity.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] private float m_Duration = 5f;
        [SerializeField] private bool m_Loop = true;
        [SerializeField] private float m_StartLifetime = 5f;

        [NonSerialized] private float m_StartTime;
        [NonSerialized] private bool m_Playing;

        public ParticleSystem()
        {
            m_StartTime = Time.time;
            m_Playing = true;
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public bool isStopped
        {
            get { return !m_Playing || (!m_Loop && Time.time - m_StartTime >= m_Duration + m_StartLifetime); }
        }

        public void Play()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
            {
                ps.m_StartTime = Time.time;
                ps.m_Playing = true;
            }
        }

        public void Stop()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
            {
                ps.m_Playing = false;
            }
        }

        public struct MainModule
        {
            private readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public float duration
            {
                get { return m_System.m_Duration; }
                set { m_System.m_Duration = value; }
            }

            public bool loop
            {
                get { return m_System.m_Loop; }
                set { m_System.m_Loop = value; }
            }

            public float startLifetimeMultiplier
            {
                get { return m_System.m_StartLifetime; }
                set { m_System.m_StartLifetime = value; }
            }
        }
    }
}
