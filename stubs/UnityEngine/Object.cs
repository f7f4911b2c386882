// Stand-in for Unity's engine (UnityEngine): objects, components and transforms, kept in memory.
// Nothing is drawn; EngineHost (Engine.cs) runs the scene's life cycle in Unity's place.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Unity's implicit bool: true for an object that is there.
        public static implicit operator bool(Object o)
        {
            // Only a null reference gives false in this stub, while in Unity an object that has
            // been destroyed also converts to false.
            return !ReferenceEquals(o, null);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name here, while Unity names a clone with " (Clone)"
            // appended, so a search by name here finds originals and copies alike.
            GameObject copy = original.Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            EngineHost.Activated(copy);
            return copy;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            EngineHost.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                EngineHost.Activated(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (components.Find(r.type.IsInstanceOfType) == null)
                {
                    AddComponent(r.type);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            if (c is Transform t)
            {
                // A RectTransform takes the plain Transform's place.
                t.position = transform.position;
                t.rotation = transform.rotation;
                t.SetParent(transform.parent);
                transform.SetParent(null);
                foreach (Transform child in transform.children.ToArray())
                {
                    child.SetParent(t);
                }
                components.Remove(transform);
                transform = t;
            }
            Attach(c);
            EngineHost.Activated(this);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component k = c.Copy();
                copy.Attach(k);
                if (k is Transform t)
                {
                    copy.transform = t;
                }
            }
            copy.transform.SetParent(parent);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineHost.Objects)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any tag, defined or not, is searched here and an unmatched one gives null, while
            // Unity throws for a tag that is not defined in the project.
            foreach (GameObject go in EngineHost.Objects)
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            EngineHost.Invoke(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.CancelInvoke(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override Component Copy()
        {
            MonoBehaviour m = (MonoBehaviour)base.Copy();
            m.awoken = false;
            m.started = false;
            return m;
        }
    }

    // World position and rotation only: a parent's move does not carry its children.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
        }

        public void SetParent(Transform newParent)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // About the object's own axes, as Unity's default Space.Self.
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        // Turns +z toward the target; a zero direction leaves the rotation as it is.
        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.x != 0 || direction.y != 0 || direction.z != 0)
            {
                rotation = Quaternion.LookRotation(direction);
            }
        }

        internal override Component Copy()
        {
            Transform t = (Transform)base.Copy();
            t.parentTransform = null;
            t.children = new List<Transform>();
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        // Bottom left, top left, top right, bottom right, relative to the pivot.
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            // The rectangle here comes from sizeDelta and pivot alone, while Unity takes the
            // corners from the rect, which also depends on the anchors; the two agree only when
            // the anchors meet at one point.
            float left = -pivot.x * sizeDelta.x;
            float bottom = -pivot.y * sizeDelta.y;
            float right = left + sizeDelta.x;
            float top = bottom + sizeDelta.y;
            fourCornersArray[0] = new Vector3(left, bottom, 0);
            fourCornersArray[1] = new Vector3(left, top, 0);
            fourCornersArray[2] = new Vector3(right, top, 0);
            fourCornersArray[3] = new Vector3(right, bottom, 0);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }

    public class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name is dropped in this stub, whereas Unity keeps it as the attribute's
        /// componentMenu.
        /// </summary>
        public AddComponentMenu(string menuName)
        {
        }
    }
}
