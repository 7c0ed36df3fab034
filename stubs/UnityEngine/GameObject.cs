// Stands in for the Unity engine's objects and components: only the members that the game's
// scripts and its example call. Messages go through Engine; the physics is Engine's plain motion.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public string tag;
        public bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Renderer renderer => GetComponent<Renderer>();
        public Camera camera => GetComponent<Camera>();
        public Animation animation => GetComponent<Animation>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unlike Unity, where by default a message that no component handles logs an error, a
        /// missing method is skipped silently here, and every component is asked, not only scripts.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToList())
                Engine.Send(component, methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public AudioSource audio => gameObject.audio;
        public Rigidbody rigidbody => gameObject.rigidbody;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Unity's StartCoroutine returns a Coroutine handle; this one returns nothing.
        /// </summary>
        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.Step(routine);

        // What the scripts print goes to standard error.
        public static void print(object message) => System.Console.Error.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        // The length of the animation's clip, in seconds from the scene's start.
        public float length;
        bool stopped;

        public bool isPlaying => !stopped && Time.timeSinceLevelLoad < length;

        public void Stop() => stopped = true;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute)
                Engine.Say("sound " + clip.name);
        }

        /// <summary>
        /// Stop does nothing in this stub, since no sound plays; in Unity it stops the source
        /// playing.
        /// </summary>
        public void Stop()
        {
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Font : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }
}
