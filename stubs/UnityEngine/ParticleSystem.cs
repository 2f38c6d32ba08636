// Stand-in for Unity's UnityEngine.ParticleSystem: tracks its play state and keeps the values set on its modules
// (the module structs write through to their system, as in the engine); emits nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>
        /// Only the values set through the modules are kept here; no particles are simulated or
        /// emitted, so the module settings change nothing that can be seen.
        /// </summary>
        private readonly Settings settings = new Settings();
        private bool playing;
        private bool paused;

        private sealed class Settings
        {
            public MinMaxGradient startColor = new MinMaxGradient(Color.white);
            public MinMaxCurve gravityModifier;
            public MinMaxCurve startLifetime = new MinMaxCurve(5f);
            public bool useUnscaledTime;
            public bool emissionEnabled = true;
            public MinMaxCurve rateOverTime = new MinMaxCurve(10f);
            public bool shapeEnabled = true;
            public ParticleSystemShapeType shapeType = ParticleSystemShapeType.Cone;
            public SkinnedMeshRenderer skinnedMeshRenderer;
            public MeshRenderer meshRenderer;
            public readonly List<Component> triggerColliders = new List<Component>();
        }

        public bool isPlaying => playing && !paused;

        public MainModule main => new MainModule(settings);

        public EmissionModule emission => new EmissionModule(settings);

        public ShapeModule shape => new ShapeModule(settings);

        public TriggerModule trigger => new TriggerModule(settings);

        public void Play() => Play(true);

        public void Play(bool withChildren)
        {
            playing = true;
            paused = false;
            if (withChildren)
            {
                ForChildren(p => p.Play(false));
            }
        }

        public void Stop() => Stop(true);

        public void Stop(bool withChildren)
        {
            playing = false;
            paused = false;
            if (withChildren)
            {
                ForChildren(p => p.Stop(false));
            }
        }

        /// <summary>
        /// Only this system is paused here, with no withChildren choice, and nothing happens unless
        /// it is playing; Unity's Pause takes withChildren, which is true by default.
        /// </summary>
        public void Pause()
        {
            if (playing)
            {
                paused = true;
            }
        }

        /// <summary>
        /// This does nothing here, since no particles exist; Unity's Clear removes the live
        /// particles, and by default those of its children too.
        /// </summary>
        public void Clear()
        {
        }

        private void ForChildren(System.Action<ParticleSystem> action)
        {
            if (gameObject == null)
            {
                return;
            }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
            {
                if (p != this)
                {
                    action(p);
                }
            }
        }

        /// <summary>
        /// Only a constant is kept here; Unity's MinMaxCurve also has a mode, curves and two
        /// constants.
        /// </summary>
        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public float constant { get; set; }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color)
            {
                this.color = color;
            }

            public Color color { get; set; }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public struct MainModule
        {
            private readonly Settings s;

            internal MainModule(object settings)
            {
                s = (Settings)settings;
            }

            public MinMaxGradient startColor
            {
                get => s.startColor;
                set => s.startColor = value;
            }

            public MinMaxCurve gravityModifier
            {
                get => s.gravityModifier;
                set => s.gravityModifier = value;
            }

            public MinMaxCurve startLifetime
            {
                get => s.startLifetime;
                set => s.startLifetime = value;
            }

            public bool useUnscaledTime
            {
                get => s.useUnscaledTime;
                set => s.useUnscaledTime = value;
            }
        }

        public struct EmissionModule
        {
            private readonly Settings s;

            internal EmissionModule(object settings)
            {
                s = (Settings)settings;
            }

            public bool enabled
            {
                get => s != null && s.emissionEnabled;
                set => s.emissionEnabled = value;
            }

            public MinMaxCurve rateOverTime
            {
                get => s.rateOverTime;
                set => s.rateOverTime = value;
            }

            public float rateOverTimeMultiplier
            {
                get => s.rateOverTime.constant;
                set => s.rateOverTime = new MinMaxCurve(value);
            }
        }

        public struct ShapeModule
        {
            private readonly Settings s;

            internal ShapeModule(object settings)
            {
                s = (Settings)settings;
            }

            public bool enabled
            {
                get => s.shapeEnabled;
                set => s.shapeEnabled = value;
            }

            public ParticleSystemShapeType shapeType
            {
                get => s.shapeType;
                set => s.shapeType = value;
            }

            public SkinnedMeshRenderer skinnedMeshRenderer
            {
                get => s.skinnedMeshRenderer;
                set => s.skinnedMeshRenderer = value;
            }

            public MeshRenderer meshRenderer
            {
                get => s.meshRenderer;
                set => s.meshRenderer = value;
            }
        }

        public struct TriggerModule
        {
            private readonly Settings s;

            internal TriggerModule(object settings)
            {
                s = (Settings)settings;
            }

            public void SetCollider(int index, Component collider)
            {
                while (s.triggerColliders.Count <= index)
                {
                    s.triggerColliders.Add(null);
                }
                s.triggerColliders[index] = collider;
            }

        }
    }
}
