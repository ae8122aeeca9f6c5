// Stand-in for the engine's objects and components, with the members the scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
        public class Object
        {
                public string name;
                internal bool destroyed;

                /// <summary>True only while the object exists.</summary>
                public static implicit operator bool(Object o)
                {
                        return o != null && !o.Gone;
                }

                internal virtual bool Gone => destroyed;

                /// <summary>Removes the object once t seconds of game time have passed, at the end of that frame.</summary>
                public static void Destroy(Object obj, float t = 0)
                {
                        // Engine.Frame removes only a GameObject from the scene, so a destroyed
                        // component is just flagged: it tests false but stays in its object's
                        // list, and GetComponent still returns it. Unity takes a destroyed
                        // component off its object.
                        Engine.Destroy(obj, t);
                }
        }

        public class Component : Object
        {
                public GameObject gameObject;

                internal override bool Gone => destroyed || !gameObject;
                public Transform transform => gameObject.transform;
                public string tag => gameObject.tag;

                public T GetComponent<T>() where T : Component
                {
                        return gameObject.GetComponent<T>();
                }
        }

        public class GameObject : Object
        {
                public string tag = "Untagged";
                public readonly Transform transform;
                internal readonly List<Component> components = new List<Component>();

                /// <summary>A new object stands in the loaded scene.</summary>
                public GameObject(string name)
                {
                        this.name = name;
                        transform = AddComponent<Transform>();
                        Engine.scene.Add(this);
                }

                /// <summary>
                /// Adds a component with a new GUIStyle in each public GUIStyle field, as the serializer
                /// gives it, and calls its Awake.
                /// </summary>
                public T AddComponent<T>() where T : Component, new()
                {
                        T c = new T { gameObject = this };
                        foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
                                f.SetValue(c, new GUIStyle());
                        components.Add(c);
                        if (c is MonoBehaviour b)
                                Engine.Call(b, "Awake");
                        return c;
                }

                public T GetComponent<T>() where T : Component
                {
                        return components.OfType<T>().FirstOrDefault();
                }

                public static GameObject FindGameObjectWithTag(string tag)
                {
                        return Engine.scene.FirstOrDefault(g => g.tag == tag);
                }
        }

        public class Transform : Component
        {
                public Vector3 position { get; set; }
                public Quaternion rotation { get; set; } = Quaternion.identity;

                public void LookAt(Transform target)
                {
                        Vector3 dir = target.position - position;
                        if (dir.magnitude > 0)
                                rotation = Quaternion.LookRotation(dir, Vector3.up);
                }

                /// <summary>Moves along the object's own axes.</summary>
                public void Translate(Vector3 v)
                {
                        position = position + rotation * v;
                }
        }

        public class MonoBehaviour : Component
        {
                internal bool started;

                public void Invoke(string methodName, float time)
                {
                        Engine.Invoke(this, methodName, time, -1);
                }

                public void InvokeRepeating(string methodName, float time, float repeatRate)
                {
                        Engine.Invoke(this, methodName, time, repeatRate);
                }

                /// <summary>Stops every pending call of that name on this behaviour.</summary>
                public void CancelInvoke(string methodName)
                {
                        Engine.CancelInvoke(this, methodName);
                }

                /// <summary>Runs the first step at once, each later one on a later frame once its wait has passed.</summary>
                public void StartCoroutine(IEnumerator routine)
                {
                        Engine.Step(this, routine);
                }

                public static void print(object message)
                {
                        Engine.Log.Add("print: " + message);
                }
        }

        public enum PlayMode
        {
                StopAll
        }

        public class Animation : Component
        {
                /// <summary>The clip playing now.</summary>
                public string clip;

                public bool Play(string animation, PlayMode mode)
                {
                        // Any name is accepted, true is always returned and the mode is ignored;
                        // Unity returns false and plays nothing when the object has no clip of
                        // that name.
                        if (clip != animation)
                                Engine.Log.Add(gameObject.name + ": animation " + animation);
                        clip = animation;
                        return true;
                }
        }

        public class AudioSource : Component
        {
                bool muted;

                public bool mute
                {
                        get { return muted; }
                        set
                        {
                                muted = value;
                                Engine.Log.Add(gameObject.name + ": sound " + (value ? "muted" : "unmuted"));
                        }
                }

                public void Play()
                {
                        Engine.Log.Add(gameObject.name + ": sound played");
                }

                public void Stop()
                {
                        Engine.Log.Add(gameObject.name + ": sound stopped");
                }
        }

        public class Collision
        {
                public GameObject other;
        }

        public class Texture : Object
        {
        }

        public class Texture2D : Texture
        {
        }

        public class Font : Object
        {
        }

        public class WaitForSeconds
        {
                internal readonly float seconds;

                public WaitForSeconds(float seconds)
                {
                        this.seconds = seconds;
                }
        }
}
