// Stand-in for the Unity engine (UnityEngine): sound, animation, navigation and physics components.
// Sounds are reported on the console instead of heard; an Animator's float moves deltaTime / dampTime of
// the way to its value at each SetFloat (at once when undamped); a NavMeshAgent walks straight to its destination.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip != null && volume * AudioListener.volume > 0)
            {
                Host.Report("[sound] " + clip.name);
            }
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (enabled && !mute && gameObject.activeInHierarchy)
            {
                PlayClipAtPoint(clip, transform.position, volumeScale * volume);
            }
        }

        public void Play()
        {
            // Play on a source that is already playing does nothing here and reports nothing,
            // while Unity's Play starts the clip again from its beginning.
            if (!isPlaying)
            {
                isPlaying = true;
                Host.Report("[music] playing " + clip.name);
            }
        }

        public void Pause()
        {
            if (isPlaying)
            {
                isPlaying = false;
                Host.Report("[music] paused");
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public float speed = 1;

        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            float current = GetFloat(name);
            floats[name] = dampTime > 0 ? current + (value - current) * Math.Min(1, deltaTime / dampTime) : value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public Vector3 destination;
        bool stopped;

        public float remainingDistance
        {
            get { return Vector3.Distance(transform.position, destination); }
        }

        public void Stop()
        {
            stopped = true;
        }

        internal override void EngineUpdate()
        {
            float step = Math.Min(speed * Time.deltaTime, remainingDistance - stoppingDistance);
            if (!stopped && step > 0)
            {
                transform.position += (destination - transform.position).normalized * step;
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 position
        {
            get { return transform.position; }
        }

        public void MovePosition(Vector3 position)
        {
            // The transform moves at once here, while Unity's MovePosition moves the body at the
            // next physics step.
            transform.position = position;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }
}
