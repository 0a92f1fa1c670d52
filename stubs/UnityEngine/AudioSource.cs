// Stand-in for Unity's AudioSource, written for this project; not Unity's code. Nothing is heard:
// it keeps its clip, loop, volume, whether it plays, and the clip last given to PlayOneShot.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => lastOneShot = clip;
    }
}
