// Stand-in for the Unity engine: animator, audio, camera and colliders, with no animation, sound or physics behind them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        static readonly Dictionary<string, int> hashes = new Dictionary<string, int>();
        [System.NonSerialized] readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        [System.NonSerialized] readonly Dictionary<int, AnimatorStateInfo> layers = new Dictionary<int, AnimatorStateInfo>();

        public static int StringToHash(string name)
        {
            int hash;
            if (!hashes.TryGetValue(name, out hash))
            {
                // Ids are handed out by first use, 1, 2, 3 and so on, not hashed from the name as
                // in Unity, so they depend on the order of calls.
                hash = hashes.Count + 1;
                hashes[name] = hash;
            }
            return hash;
        }

        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { parameters[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { object value; return parameters.TryGetValue(id, out value) && (bool)value; }
        public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
        public void SetInteger(int id, int value) { parameters[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { object value; return parameters.TryGetValue(id, out value) ? (int)value : 0; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo state;
            layers.TryGetValue(layerIndex, out state);
            return state;
        }

        // Host side: the layer is now in a state with this tag, at this normalized time.
        public void SetState(int layerIndex, string tag, float normalizedTime)
        {
            layers[layerIndex] = new AnimatorStateInfo { tag = tag, normalizedTime = normalizedTime };
        }

        // Host side: every parameter set so far, as " NAME=VALUE".
        public string Parameters()
        {
            string text = "";
            foreach (KeyValuePair<string, int> hash in hashes)
            {
                if (parameters.ContainsKey(hash.Value)) text += " " + hash.Key + "=" + parameters[hash.Value];
            }
            return text;
        }

        /// <summary>
        /// Layers 0 to 2 gain normalized time in seconds, as if every state lasted one second; in
        /// Unity it grows by the fraction of the state's length.
        /// </summary>
        internal void Advance(float seconds)
        {
            for (int layer = 0; layer < 3; layer++)
            {
                AnimatorStateInfo state = GetCurrentAnimatorStateInfo(layer);
                state.normalizedTime += seconds;
                layers[layer] = state;
            }
        }
    }

    public struct AnimatorStateInfo
    {
        internal string tag;

        public float normalizedTime { get; internal set; }

        public bool IsTag(string tag) { return this.tag == tag; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Nothing here sets isPlaying back to false, while in Unity it turns false when the clip
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = Host.FindActive(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public class Collision
    {
        public Collision(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; private set; }
    }
}
