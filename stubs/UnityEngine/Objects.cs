// Stand-in for Unity's objects, components and vectors: only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        // The objects of the loaded level, in the order they were made.
        public static List<GameObject> All = new List<GameObject>();

        public string name;
        public string tag;
        public bool activeSelf = true;
        public Transform transform = new Transform();
        public List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            All.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => Components.OfType<T>().FirstOrDefault();

        // Like Unity, gives each public GUIStyle field an instance, named here after the field.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
                field.SetValue(component, new GUIStyle { name = field.Name });
            Components.Add(component);
            return component;
        }

        /// <summary>
        /// Inactive objects are found too in this stub, unlike Unity, whose GameObject.Find returns
        /// only active ones.
        /// </summary>
        public static GameObject Find(string name) => All.FirstOrDefault(o => o.name == name);

        /// <summary>
        /// Here an undefined tag just gives an empty array and inactive objects are included, while
        /// Unity throws for an undefined tag and returns only active objects.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => All.Where(o => o.tag == tag).ToArray();
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Started;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Rotate(Vector3 eulers) => eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);

        // Turns to face the point: pitch about x, then yaw about y, in degrees.
        public void LookAt(Vector3 target)
        {
            float x = target.x - position.x, y = target.y - position.y, z = target.z - position.z;
            eulerAngles = new Vector3(-MathF.Atan2(y, MathF.Sqrt(x * x + z * z)) * 180 / MathF.PI, MathF.Atan2(x, z) * 180 / MathF.PI, 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);

        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }
}
