// Stand-in for Unity's engine: AnimationCurve and Keyframe. Evaluate interpolates between keys
// with cubic Hermite splines from the keys' tangents (as Unity, unweighted); an infinite tangent
// makes a step. Outside the keys the curve holds the first/last value.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        [SerializeField] private float m_Time;
        [SerializeField] private float m_Value;
        [SerializeField] private float m_InTangent;
        [SerializeField] private float m_OutTangent;

        public Keyframe(float time, float value)
        {
            m_Time = time;
            m_Value = value;
            m_InTangent = 0f;
            m_OutTangent = 0f;
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            m_Time = time;
            m_Value = value;
            m_InTangent = inTangent;
            m_OutTangent = outTangent;
        }

        /// <summary>
        /// These properties are read-only here, while Unity's Keyframe lets each one be set and
        /// also carries tangent weights and a weighted mode, which this stub lacks.
        /// </summary>
        public float time { get { return m_Time; } }
        public float value { get { return m_Value; } }
        public float inTangent { get { return m_InTangent; } }
        public float outTangent { get { return m_OutTangent; } }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] private Keyframe[] m_Keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            m_Keys = keys == null ? new Keyframe[0] : Sorted(keys);
        }

        private static Keyframe[] Sorted(Keyframe[] keys)
        {
            Keyframe[] copy = (Keyframe[])keys.Clone();
            Array.Sort(copy, (a, b) => a.time.CompareTo(b.time));
            return copy;
        }

        /// <summary>
        /// Before the first key and after the last, the curve always holds the end value; Unity
        /// does this only under its default clamp wrap modes, which this stub cannot change.
        /// </summary>
        public float Evaluate(float time)
        {
            if (m_Keys.Length == 0)
            {
                return 0f;
            }
            Keyframe first = m_Keys[0];
            Keyframe last = m_Keys[m_Keys.Length - 1];
            if (time <= first.time)
            {
                return first.value;
            }
            if (time >= last.time)
            {
                return last.value;
            }
            for (int i = 0; i < m_Keys.Length - 1; i++)
            {
                Keyframe k0 = m_Keys[i];
                Keyframe k1 = m_Keys[i + 1];
                if (time < k0.time || time > k1.time)
                {
                    continue;
                }
                float dt = k1.time - k0.time;
                if (dt <= 0f)
                {
                    return k1.value;
                }
                if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
                {
                    return k0.value;
                }
                float s = (time - k0.time) / dt;
                float s2 = s * s;
                float s3 = s2 * s;
                float m0 = k0.outTangent * dt;
                float m1 = k1.inTangent * dt;
                return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * m0 + (-2f * s3 + 3f * s2) * k1.value + (s3 - s2) * m1;
            }
            return last.value;
        }
    }
}
