// Stand-in for Unity's animation system: Animator, RuntimeAnimatorController, AnimationClip,
// AnimationEvent and AnimationCurve. A clip has a length, may loop, may move its object evenly
// through position keys, and delivers its events to the object's scripts as Unity's animation events
// are delivered. Clips advance with the frame time times the animator's speed.
using System;
using System.Linq;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
        public float floatParameter;
        public string stringParameter;
    }

    public sealed class AnimationClip : Object
    {
        public float length = 1f;
        public bool isLooping;
        /// <summary>Local positions spread evenly over the clip; empty leaves the object where it is.</summary>
        public Vector3[] positions = new Vector3[0];
        /// <summary>The state a clip that does not loop goes on to when it ends; null stays at its end.</summary>
        public string next;
        public AnimationEvent[] events = new AnimationEvent[0];

        public AnimationClip(string name) { this.name = name; }

        internal Vector3 Sample(float time)
        {
            if (positions.Length == 1 || length <= 0f) return positions[0];
            float u = Math.Clamp(time / length, 0f, 1f) * (positions.Length - 1);
            int i = Math.Min((int)u, positions.Length - 2);
            return Vector3.Lerp(positions[i], positions[i + 1], u - i);
        }
    }

    /// <summary>Its states are its clips, by name (a trigger or bool enters the state of its name);
    /// the first clip is the default state.</summary>
    public sealed class RuntimeAnimatorController : Object
    {
        public readonly AnimationClip[] animationClips;

        public RuntimeAnimatorController(string name, params AnimationClip[] clips)
        {
            this.name = name;
            animationClips = clips;
        }

        internal AnimationClip Find(string state) => animationClips.FirstOrDefault(c => c.name == state);
    }

    public sealed class Animator : Behaviour
    {
        [SerializeField] private RuntimeAnimatorController controller;
        public float speed = 1f;
        [NonSerialized] private AnimationClip clip;
        [NonSerialized] private float time;
        [NonSerialized] private bool ended;
        [NonSerialized] private int changes;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => controller;
            set { controller = value; Enter(DefaultState); }
        }

        private AnimationClip DefaultState => controller?.animationClips.FirstOrDefault();

        public void Play(string stateName)
        {
            AnimationClip state = controller?.Find(stateName);
            if (state == null) Debug.Log("Animator.GotoState: State could not be found: " + stateName);
            else Enter(state);
        }

        /// <summary>Restarts the default state.</summary>
        public void Play(int stateNameHash) => Enter(DefaultState);

        public void SetTrigger(string name)
        {
            AnimationClip state = controller?.Find(name);
            if (state != null) Enter(state);
        }

        public void SetBool(string name, bool value)
        {
            if (value && controller?.Find(name) is AnimationClip state && clip != state) Enter(state);
            else if (!value && clip?.name == name) Enter(DefaultState);
        }

        internal override void EngineEnable() => Enter(DefaultState);

        private void Enter(AnimationClip state)
        {
            clip = state;
            time = 0f;
            ended = false;
            changes++;
            Pose();
        }

        private void Pose()
        {
            if (clip != null && clip.positions.Length > 0) transform.localPosition = clip.Sample(time);
        }

        internal void Advance(float dt)
        {
            float left = dt * speed;
            int version = changes;
            while (clip != null && !ended && left > 0f && version == changes && live)
            {
                float from = time, to = Math.Min(time + left, clip.length);
                bool atEnd = to >= clip.length;
                left -= to - from;
                time = to;
                foreach (AnimationEvent e in clip.events.OrderBy(e => e.time).ToArray())
                {
                    if (version != changes || !live) return;
                    if (e.time >= from && (e.time < to || (atEnd && e.time <= to))) Fire(e);
                }
                if (version != changes) return;
                if (!atEnd) break;
                if (clip.isLooping && clip.length > 0f) time = 0f;
                else
                {
                    ended = true;
                    if (clip.next != null) Enter(controller.Find(clip.next));
                }
            }
            if (version == changes) Pose();
        }

        private void Fire(AnimationEvent e)
        {
            bool received = false;
            foreach (Component c in gameObject.components.ToArray())
                if (c is MonoBehaviour mb && EngineHost.CallByName(mb, e.functionName, e)) received = true;
            if (!received) Debug.Log("AnimationEvent '" + e.functionName + "' has no receiver!");
        }
    }

    /// <summary>Unused by the scripts beyond being a serialized field.</summary>
    public sealed class AnimationCurve { }
}
