// A stand-in for part of the Unity engine, not the engine: sound clips without samples, an AudioSource
// that prints what it plays, and an Animator that prints the state it plays.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        internal AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip) => Debug.Print("sound " + clip?.name + " from " + name);
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName, int layer, float normalizedTime) => Debug.Print("animation " + stateName + " on " + name);
    }
}
