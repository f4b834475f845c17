// Stand-in, not Unity: records the clips it plays and sounds nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public List<AudioClip> played = new List<AudioClip>();

        // Nothing keeps sounding here, so there is nothing to stop.
        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }
}
