// Stand-in for the Unity engine (not the engine itself): the built-in components the program
// drives. They keep the state the program sets and reads back; nothing plays, moves or renders.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default }
    public enum AnimationBlendMode { Blend }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public bool enabled;
        public float time, speed = 1;
        public int layer;
        public WrapMode wrapMode;
        public AnimationBlendMode blendMode;
        public float length { get { return clip == null ? 0 : clip.length; } }
    }

    public class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> estados = new List<AnimationState>();

        public AnimationClip clip;
        public bool isPlaying { get { return estados.Any(s => s.enabled); } }
        public AnimationState this[string name] { get { return estados.FirstOrDefault(s => s.name == name); } }

        public void AddClip(AnimationClip clip, string newName)
        {
            estados.RemoveAll(s => s.name == newName);
            estados.Add(new AnimationState { name = newName, clip = clip });
        }

        /// <summary>
        /// Stops every state whatever its layer, whereas Unity's Play by default stops only the
        /// states in the same layer.
        /// </summary>
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            Stop();
            s.enabled = true;
            return true;
        }

        /// <summary>
        /// The target weight and fade length are ignored and the state is enabled at once; Unity
        /// fades the weight toward targetWeight over fadeLength.
        /// </summary>
        public void Blend(string animation, float targetWeight, float fadeLength)
        {
            this[animation].enabled = true;
        }

        public void Stop() { foreach (AnimationState s in estados) s.enabled = false; }
        public void Stop(string name) { this[name].enabled = false; }
        public IEnumerator GetEnumerator() { return estados.GetEnumerator(); }
    }

    public class Animator : Behaviour
    {
        private Dictionary<int, object> parametros = new Dictionary<int, object>();

        /// <summary>The hash of the state last played or cross-faded to.</summary>
        public int currentState;
        public float speed = 1;

        public static int StringToHash(string name)
        {
            int h = 0;
            foreach (char c in name) h = unchecked(h * 31 + c);
            return h;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { Play(StringToHash(stateName), layer, normalizedTime); }
        /// <summary>
        /// The layer and normalizedTime are ignored here: only the current state changes, whereas
        /// Unity can start the state at the given normalized time on the given layer.
        /// </summary>
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity) { currentState = stateNameHash; }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { currentState = StringToHash(stateName); }
        public void CrossFade(int stateNameHash, float transitionDuration, int layer, float normalizedTime) { currentState = stateNameHash; }

        /// <summary>
        /// Any name is stored, even one the controller never declares; Unity warns that such a
        /// parameter does not exist.
        /// </summary>
        public void SetBool(string name, bool value) { parametros[StringToHash(name)] = value; }
        public void SetFloat(string name, float value) { parametros[StringToHash(name)] = value; }
        public void SetInteger(string name, int value) { parametros[StringToHash(name)] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { object v; return parametros.TryGetValue(id, out v) && (bool)v; }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { object v; return parametros.TryGetValue(id, out v) ? (float)v : 0; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { object v; return parametros.TryGetValue(id, out v) ? (int)v : 0; }
    }

    public class AudioSource : Behaviour
    {
        private bool sonando;
        private float desde;

        public AudioClip clip;
        public bool loop, playOnAwake = true;
        public float volume = 1;
        /// <summary>The clip last played with PlayOneShot.</summary>
        public AudioClip lastOneShot;

        public bool isPlaying { get { return sonando && Time.time >= desde; } }
        public void Play() { PlayDelayed(0); }
        public void PlayDelayed(float delay) { sonando = true; desde = Time.time + delay; }
        public void Stop() { sonando = false; }
        public void Pause() { sonando = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1;
    }

    public class Collider : Component { }

    public class CharacterController : Collider
    {
        public Vector3 velocity { get; private set; }
        public bool isGrounded { get; private set; }

        /// <summary>
        /// Moves by the whole motion with no collision and counts as grounded whenever the motion
        /// does not rise; Unity's Move stops at colliders, reports grounded only on touching ground
        /// below and returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            velocity = Time.deltaTime > 0 ? motion * (1 / Time.deltaTime) : motion;
            isGrounded = motion.y <= 0;
        }

        /// <summary>Moves at speed along x and z for this frame; the y part is dropped.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            velocity = new Vector3(speed.x, 0, speed.z);
            transform.position = transform.position + velocity * Time.deltaTime;
            isGrounded = true;
            return true;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
        public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }
    }

    /// <summary>Made by the host's part for the collision it reports.</summary>
    public class Collision
    {
        public GameObject gameObject { get; private set; }
        public ContactPoint[] contacts { get; private set; }
        public Collision(GameObject gameObject, params ContactPoint[] contacts) { this.gameObject = gameObject; this.contacts = contacts; }
    }

    public class Renderer : Component { public string sortingLayerName = "Default"; }
    public class ParticleSystem : Component { }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true, interactable = true;
    }
}
