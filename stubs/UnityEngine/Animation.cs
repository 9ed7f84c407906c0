// Stand-in for the Unity engine (not the engine's own code): animators, curves and audio. There is no art
// and no sound: every animator state is a one-second clip, every audio clip is silence.
using System;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public enum AnimatorCullingMode
    {
        AlwaysAnimate
    }

    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(float normalizedTime)
        {
            this.normalizedTime = normalizedTime;
        }

        // Every state is a non-looping clip
        public bool loop
        {
            get { return false; }
        }

        public float normalizedTime { get; }
    }

    public class Animator : Behaviour
    {
        internal string m_State = "";
        internal float m_Time;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool applyRootMotion { get; set; }
        public bool animatePhysics { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public float speed { get; set; } = 1;

        public void Play(string stateName)
        {
            m_State = stateName;
            m_Time = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(m_Time);
        }

        // A state lasts 1 s at speed 1
        internal void Advance()
        {
            m_Time += Time.deltaTime * speed;
        }
    }

    // Straight lines between its keys, flat beyond them
    [Serializable]
    public class AnimationCurve
    {
        float[] m_Times = new float[0];
        float[] m_Values = new float[0];

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            AnimationCurve curve = new AnimationCurve();
            curve.m_Times = new float[] { timeStart, timeEnd };
            curve.m_Values = new float[] { valueStart, valueEnd };
            return curve;
        }

        public float Evaluate(float time)
        {
            if (m_Times.Length == 0)
            {
                return 0;
            }
            if (time <= m_Times[0])
            {
                return m_Values[0];
            }
            for (int i = 1; i < m_Times.Length; i++)
            {
                if (time < m_Times[i])
                {
                    float t = (time - m_Times[i - 1]) / (m_Times[i] - m_Times[i - 1]);
                    return m_Values[i - 1] + (m_Values[i] - m_Values[i - 1]) * t;
                }
            }
            return m_Values[m_Values.Length - 1];
        }
    }

    // A silent clip: a name, a length in samples and a frequency (the host makes them)
    public class AudioClip : Object
    {
        internal int m_Samples;
        internal int m_Frequency;
    }

    public class AudioSource : Behaviour
    {
        internal bool m_Playing;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public int timeSamples { get; set; }

        public void Play()
        {
            timeSamples = 0;
            m_Playing = clip != null;
        }

        // Wraps to the start at the clip's end when looping, else stops
        internal void Advance()
        {
            if (!m_Playing)
            {
                return;
            }
            timeSamples += (int)(Time.deltaTime * clip.m_Frequency);
            if (timeSamples >= clip.m_Samples)
            {
                timeSamples = 0;
                m_Playing = loop;
            }
        }
    }
}
