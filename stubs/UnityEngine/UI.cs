// Stand-in for the UnityEngine engine (not the engine): UI, rendering, particles and sound. Nothing is drawn;
// AudioSource.Play writes the clip's name to standard output.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Canvas : Behaviour { }

    public class Animator : Behaviour { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
        public int sortingOrder;
        public bool enabled = true;
    }

    public class ParticleSystem : Component
    {
        private float rate = 10f;

        public bool isPlaying { get; private set; }
        public EmissionModule emission => new EmissionModule(this);

        /// <summary>
        /// Only sets isPlaying in this stub, which then stays true; Unity also emits particles and
        /// clears isPlaying once a non-looping system has finished.
        /// </summary>
        public void Play() => isPlaying = true;

        // Writes through to its particle system.
        public struct EmissionModule
        {
            private readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float rateOverTime { get => system.rate; set => system.rate = value; }
        }
    }

    public struct ParticleCollisionEvent { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying) Console.WriteLine("sound: " + clip.name + (loop ? " (loop)" : ""));
        }

        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        private float current, max = 1f;

        /// <summary>
        /// Fixed at 0 in this stub; a Unity Slider lets minValue be set, and normalizedValue is
        /// then measured from it.
        /// </summary>
        public float minValue => 0f;
        public float maxValue { get => max; set { max = value; this.value = current; } }
        public float value { get => current; set => current = Math.Clamp(value, minValue, max); }
        public float normalizedValue => max == 0f ? 0f : current / max;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override void Fresh() => onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

// Imported by src/ and used for nothing: each needs only to exist.
namespace UnityEngine.Networking { internal static class Unused { } }
namespace UnityEngine.EventSystems { internal static class Unused { } }
