// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
// No scene files exist here, so GameObject.Find and Transform.FindChild create what they do not find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = source.CloneTree(null);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return original is GameObject ? (Object)clone : clone.GetComponent(original.GetType().Name);
        }

        public static void Destroy(Object obj)
        {
            // Destroying a component here queues its whole GameObject for removal, whereas Unity's
            // Destroy on a component removes only that component.
            PlayerLoop.destroyed.Add(obj as GameObject ?? ((Component)obj).gameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            PlayerLoop.roots.Add(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        /// <summary>The scene's object of that name, created at the root when there is none.</summary>
        public static GameObject Find(string name)
        {
            foreach (Transform t in PlayerLoop.AllTransforms())
            {
                if (t.gameObject.name == name) return t.gameObject;
            }
            return new GameObject(name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            // Unity returns null when no component of the type is present; this stub adds one and
            // returns it, and the string overload below does the same.
            return (T)(components.FirstOrDefault(c => c is T) ?? AddComponent(typeof(T)));
        }

        public Component GetComponent(string type)
        {
            Component found = components.FirstOrDefault(c => c.GetType().Name == type);
            if (found != null) return found;
            Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetTypes().FirstOrDefault(x => x.Name == type && typeof(Component).IsAssignableFrom(x)))
                .First(x => x != null);
            return AddComponent(t);
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponentsInChildren<T>().FirstOrDefault();
            // Where no object in the tree has one, this falls back to GetComponent and so adds one
            // to this object, where Unity returns null.
            return found ?? GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return transform.SelfAndDescendants().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        }

        internal GameObject CloneTree(Transform parent)
        {
            GameObject clone = new GameObject(name);
            clone.transform.SetParent(parent, false);
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1))
            {
                // MemberwiseClone copies fields shallowly, so a copy's references to objects of
                // the source tree still point at the source, while Unity's Instantiate redirects
                // such references inside the cloned hierarchy to the clones.
                Component copy = c.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.CloneTree(clone.transform);
            }
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield at once, then steps it each frame, as Unity does.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) PlayerLoop.coroutines.Add(routine);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 lp = Vector3.zero;
        private Quaternion lr = Quaternion.identity;
        private Vector3 ls = Vector3.one;

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        /// <summary>
        /// Unity's parent also has a setter; in this stub the parent changes only through
        /// SetParent.
        /// </summary>
        public Transform parent { get { return parentT; } }

        public Transform root { get { return parentT == null ? this : parentT.root; } }

        internal N.Matrix4x4 LocalToWorld()
        {
            N.Matrix4x4 local = N.Matrix4x4.CreateScale(ls.ToN()) * N.Matrix4x4.CreateFromQuaternion(lr.ToN())
                                * N.Matrix4x4.CreateTranslation(lp.ToN());
            return parentT == null ? local : local * parentT.LocalToWorld();
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get
            {
                N.Matrix4x4 inv;
                N.Matrix4x4.Invert(LocalToWorld(), out inv);
                return new Matrix4x4(inv);
            }
        }

        public Vector3 position
        {
            get { return Vector3.From(LocalToWorld().Translation); }
            set { lp = parentT == null ? value : parentT.worldToLocalMatrix.MultiplyPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? lr : parentT.rotation * lr; }
            set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return lr.eulerAngles; }
            set { lr = Quaternion.Euler(value); }
        }

        private Vector3 lossyScale
        {
            get
            {
                Vector3 p = parentT == null ? Vector3.one : parentT.lossyScale;
                return new Vector3(p.x * ls.x, p.y * ls.y, p.z * ls.z);
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(xAngle, yAngle, zAngle, Space.Self);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(xAngle, yAngle, zAngle);
            if (relativeTo == Space.Self)
            {
                lr = lr * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            (parentT == null ? PlayerLoop.roots : parentT.children).Remove(this);
            parentT = p;
            (p == null ? PlayerLoop.roots : p.children).Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                ls = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            }
        }

        /// <summary>The child of that name, created when there is none.</summary>
        public Transform FindChild(string name)
        {
            Transform found = children.FirstOrDefault(c => c.gameObject.name == name);
            if (found != null) return found;
            GameObject child = new GameObject(name);
            child.transform.SetParent(this, false);
            return child.transform;
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = parentT == null ? PlayerLoop.roots : parentT.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform c in children.ToList())
            {
                foreach (Transform d in c.SelfAndDescendants()) yield return d;
            }
        }
    }
}
