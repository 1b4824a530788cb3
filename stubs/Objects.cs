// Stand-in for the engine's object model (4.x API): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the scripts in src/ call. A transform keeps
// world values; parent is a plain reference.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unlike the engine, the clone is a new, empty object with only the name, tag,
            // position and rotation, and none of the original's components are copied.
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = ((GameObject)original).tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Log("Instantiate " + clone.name + " at " + position + " facing " + rotation.eulerAngles);
            return clone;
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Log("Destroy " + obj.name + " after " + t + " s");
            // Only the object itself leaves the scene list when due; unlike the engine, its
            // children (objects whose parent points at it) stay.
            Engine.Destroy((GameObject)obj, Time.time + t);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent(typeof(Transform));
        }

        public Transform transform => (Transform)components[0];
        public string tag { get; set; } = "Untagged";
        public bool active { get; set; } = true;
        public Rigidbody rigidbody => Get<Rigidbody>();
        public Renderer renderer => Get<Renderer>();

        /// <summary>Public GUIStyle fields left null get a new style, as the serializer gives them.</summary>
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            foreach (FieldInfo field in componentType.GetFields().Where(f => f.FieldType == typeof(GUIStyle) && f.GetValue(component) == null))
            {
                field.SetValue(component, new GUIStyle());
            }
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            // Inactive objects are found too, unlike the engine, which finds only active ones.
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag);
        }

        internal T Get<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Rigidbody rigidbody => gameObject.Get<Rigidbody>();
        public AudioSource audio => gameObject.Get<AudioSource>();
        public Animation animation => gameObject.Get<Animation>();

        public void SendMessage(string methodName, object value)
        {
            Engine.Log("SendMessage " + methodName + "(" + value + ") to " + gameObject.name);
            bool received = false;
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (method != null)
                {
                    method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
                    received = true;
                }
            }
            if (!received)
            {
                Engine.Log("Error: SendMessage " + methodName + " has no receiver on " + gameObject.name);
            }
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        /// <summary>Nothing here is ever invoked by name, so there is nothing pending to cancel.</summary>
        public void CancelInvoke(string methodName)
        {
        }

        public static void print(object message)
        {
            Engine.Log("print: " + message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        /// <summary>
        /// Moving or rotating a parent leaves its children where they are, unlike the engine's
        /// hierarchy.
        /// </summary>
        public Transform parent { get; set; }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward => Quaternion.Rotate(rotation, Vector3.forward);
    }
}
