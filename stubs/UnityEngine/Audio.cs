// Stand-in for Unity's AudioClip and AudioSource, written from what the game's scripts call.
// Nothing is heard: a playing source's time advances with the frames and wraps when it loops.
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public static AudioClip Create(string name, float length)
        {
            return new AudioClip { name = name, length = length };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float time;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            time = 0f;
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0f;
        }

        internal static void Advance(float seconds)
        {
            foreach (AudioSource s in GameObject.ActiveComponents<AudioSource>())
            {
                if (!s.isPlaying || !s.enabled)
                {
                    continue;
                }
                s.time += seconds;
                if (s.time >= s.clip.length)
                {
                    if (s.loop && s.clip.length > 0f)
                    {
                        s.time %= s.clip.length;
                    }
                    else
                    {
                        s.Stop();
                    }
                }
            }
        }
    }
}
