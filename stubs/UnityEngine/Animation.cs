// Stand-in for Unity's Animator, AnimatorStateInfo, AnimatorClipInfo, legacy Animation and AnimationClip (engine not available here).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    // What an animator controller asset holds is given by the scene that builds the object (not Unity API):
    // AddState(name, length, eventMethod, next) and AddTransition(parameter, value, toState[, fromState]).
    // A state plays a clip of its name and length (none if length is 0); the first state is the default.
    // At a state's end its event method is sent to the object's MonoBehaviours (as an animation event)
    // and the animator moves on to `next` if given. A null value makes the transition a trigger.
    public sealed class Animator : Behaviour
    {
        internal sealed class State { public string name, eventMethod, next; public float length; public AnimationClip clip; }
        internal sealed class Transition { public string from, parameter, to; public object value; }

        static readonly List<Animator> all = new List<Animator>();
        internal List<State> states = new List<State>();
        internal List<Transition> transitions = new List<Transition>();
        internal Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal HashSet<string> triggers = new HashSet<string>();
        State current;
        float stateTime;
        bool running, ended;

        public Animator() { all.Add(this); }

        public float speed { get; set; } = 1f;

        // ---- scene-side configuration (not Unity API) ----
        public Animator AddState(string name, float length, string eventMethod = null, string next = null)
        {
            var clip = length > 0f ? new AnimationClip { name = name, length = length } : null;
            states.Add(new State { name = name, length = length, eventMethod = eventMethod, next = next, clip = clip });
            return this;
        }
        public Animator AddTransition(string parameter, object value, string toState, string fromState = null)
        {
            transitions.Add(new Transition { parameter = parameter, value = value, to = toState, from = fromState });
            return this;
        }

        // ---- parameters ----
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetTrigger(string name) { triggers.Add(name); }

        public void Play(string stateName)
        {
            State s = states.FirstOrDefault(x => x.name == stateName);
            if (s == null) Debug.LogWarning("Animator.Play: state " + stateName + " could not be found");
            else Enter(s);
        }

        // Back to the default state with parameters cleared.
        public void Rebind() { parameters.Clear(); triggers.Clear(); current = null; running = false; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { length = current == null ? 0f : current.length };
        }

        // A state of length 0 has no clip (an empty state).
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return current?.clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = current.clip } };
        }

        void Enter(State s) { current = s; stateTime = 0f; ended = false; running = true; }

        bool Holds(Transition t)
        {
            if (t.to == current?.name || t.from != null && t.from != current?.name) return false;
            if (triggers.Contains(t.parameter)) return t.value == null || t.value is bool b && b;
            if (t.value == null) return false;
            object v = parameters.TryGetValue(t.parameter, out object set) ? set : t.value is bool ? false : (object)0;
            return v.Equals(t.value);
        }

        void Tick(float dt)
        {
            if (!running) { State first = states.FirstOrDefault(); if (first == null) return; Enter(first); }
            Transition fired = transitions.FirstOrDefault(Holds);
            if (fired != null)
            {
                triggers.Remove(fired.parameter);
                State to = states.FirstOrDefault(x => x.name == fired.to);
                if (to != null) Enter(to);
            }
            if (current == null || ended) return;
            stateTime += dt * speed;
            if (stateTime < current.length) return;
            ended = true;
            State done = current;
            if (done.eventMethod != null) gameObject.SendMessage(done.eventMethod, SendMessageOptions.DontRequireReceiver);
            State next = done.next == null ? null : states.FirstOrDefault(x => x.name == done.next);
            if (next != null && current == done) { Enter(next); stateTime = 0f; }
        }

        // Once a frame, between Update and LateUpdate; a disabled or inactive animator restarts from its default state.
        internal static void TickAll(float dt)
        {
            all.RemoveAll(a => a.destroyed);
            foreach (Animator a in all.ToArray())
            {
                if (a.gameObject == null || !a.isActiveAndEnabled) { a.running = false; continue; }
                a.Tick(dt);
            }
        }
    }

    // Scene-side: length is settable here (the clip asset's length in Unity).
    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }

    // Legacy animation: clips added by name (AddClip). Nothing is drawn, so playing changes
    // nothing the game reads.
    public sealed class Animation : Behaviour
    {
        internal Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        public AnimationClip clip { get; set; }
        public AnimationClip GetClip(string name) { return clips.TryGetValue(name, out AnimationClip c) ? c : null; }

        public void AddClip(AnimationClip clip, string newName)
        {
            clips[newName] = clip;
            if (this.clip == null) this.clip = clip;
        }

        public bool Play() { return clip != null; }
        public bool Play(string animation) { return clips.ContainsKey(animation); }
    }
}
