// Stand-in for the Unity engine: objects, components and behaviours, written from what the game scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // Puts a copy in the scene: each component copied with its fields, references to the original's
        // own object or components pointed at the copy's, and the copy woken at once
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            foreach (Component component in original.components.Skip(1))
            {
                copy.components.Add((Component)Activator.CreateInstance(component.GetType()));
            }
            for (int i = 0; i < original.components.Count; i++)
            {
                for (Type type = original.components[i].GetType(); type != typeof(Object); type = type.BaseType)
                {
                    // The engine's own lifecycle flags start afresh
                    if (type == typeof(MonoBehaviour))
                    {
                        continue;
                    }
                    // Unlike Unity, which copies only serialized fields, this copies every
                    // instance field, private ones included.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(original.components[i]);
                        if (value == original)
                        {
                            value = copy;
                        }
                        else if (value is Component part && part.gameObject == original)
                        {
                            value = copy.components[original.components.IndexOf(part)];
                        }
                        field.SetValue(copy.components[i], value);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (MonoBehaviour behaviour in copy.components.OfType<MonoBehaviour>())
            {
                Engine.Wake(behaviour);
            }
            return copy;
        }

        // The object leaves the scene at the end of the frame
        public static void Destroy(GameObject obj)
        {
            // Only whole objects can be destroyed here, while Unity's Destroy also takes a single
            // component.
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool kept;

        // A new object stands in the scene; Engine.Prefab makes one that doesn't
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }

        // Also finds a component of a subclass of T
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool woken;
        internal bool started;

        // Runs the routine to its first yield at once, the rest in the frames to come
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, routine = routine });
        }

        // Ends every coroutine that this script started
        public void StopAllCoroutines()
        {
            Engine.routines.RemoveAll(r => r.owner == this);
        }

        // Calls the named method, public or private, after that much game time
        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Routine { owner = this, method = methodName, due = Engine.time + time });
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 right => rotation * Vector3.right;

        public Vector3 up => rotation * Vector3.up;

        // Moves along the object's own axes
        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }
    }
}
