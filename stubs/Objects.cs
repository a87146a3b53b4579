// Stand-in for the Unity engine: objects, the scene hierarchy and the components the scripts use.
// The scene is the list of GameObjects made with `new GameObject` or Instantiate; models loaded with
// Resources.Load are not in it until they are instantiated.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string mName = "";

        public virtual string name { get { return mName; } set { mName = value; } }

        /// <summary>Deep copy of a GameObject (a loaded model or a scene object), placed in the scene.</summary>
        public static Object Instantiate(Object original)
        {
            // Only GameObjects can be copied: any other Object fails the cast with an
            // InvalidCastException. Unity can also instantiate components and other objects.
            return ((GameObject)original).Copy(null);
        }

        /// <summary>Takes effect at the end of the frame, as in the engine.</summary>
        public static void Destroy(Object obj)
        {
            // Anything other than a GameObject is ignored here, unlike Unity, where destroying a
            // component removes it from its object.
            GameObject go = obj as GameObject;
            if (go != null && !Scene.pendingDestroy.Contains(go))
            {
                Scene.pendingDestroy.Add(go);
            }
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool mActive = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent<Transform>();
            if (inScene)
            {
                Scene.objects.Add(this);
            }
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public bool activeSelf { get { return mActive; } }
        public bool activeInHierarchy
        {
            get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { mActive = value; }

        public void SetActiveRecursively(bool state)
        {
            mActive = state;
            foreach (Transform child in transform)
            {
                child.gameObject.SetActiveRecursively(state);
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Scene.objects)
            {
                if (go.name == name && go.activeInHierarchy)
                    return go;
            }
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T)
                    return (T)c;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>The object itself and its descendants, active ones only, in hierarchy order.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            if (activeInHierarchy)
                Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found) where T : Component
        {
            if (!mActive)
                return;
            foreach (Component c in components)
            {
                if (c is T)
                    found.Add((T)c);
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Collect(found);
            }
        }

        internal IEnumerable<Component> Components { get { return components; } }

        internal GameObject Copy(Transform parent)
        {
            GameObject go = new GameObject(name, true);
            go.mActive = mActive;
            go.transform.localPosition = transform.localPosition;
            go.transform.localRotation = transform.localRotation;
            go.transform.SetParentLocal(parent);
            foreach (Component c in components)
            {
                // Only the Transform, Renderer and Collider reach the copy, so cameras, audio
                // sources and scripts are dropped, unlike Unity, which clones every component. The
                // copy's Renderer gets a new array that still holds the original's Material
                // objects.
                if (c is Renderer)
                {
                    Renderer r = go.AddComponent<Renderer>();
                    r.materials = ((Renderer)c).materials;
                    r.localSize = ((Renderer)c).localSize;
                }
                else if (c is Collider)
                {
                    go.AddComponent<Collider>();
                }
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Copy(go.transform);
            }
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
    }

    /// <summary>The engine calls Start, Update, OnGUI and OnApplicationPause on these by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component, IEnumerable
    {
        Transform mParent;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting the parent keeps the world position and rotation, as the engine does.</summary>
        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 pos = position;
                Quaternion rot = rotation;
                SetParentLocal(value);
                position = pos;
                rotation = rot;
            }
        }

        internal void SetParentLocal(Transform value)
        {
            if (mParent != null)
                mParent.children.Remove(this);
            mParent = value;
            if (mParent != null)
                mParent.children.Add(this);
        }

        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
            set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
        }

        public Quaternion rotation
        {
            get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
            set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Transform FindChild(string name)
        {
            foreach (Transform t in children)
            {
                if (t.name == name)
                    return t;
            }
            return null;
        }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
    }

    /// <summary>A part's look and its box: localSize is the box around the object's own position.</summary>
    public class Renderer : Component
    {
        Material[] mMaterials = new Material[1];
        internal Vector3 localSize;

        public Material material
        {
            // This returns the stored Material itself, so a change shows on every renderer and
            // copy that holds it. Unity's material getter hands back an instance for this renderer
            // only.
            get { return mMaterials[0]; }
            set { mMaterials[0] = value; }
        }

        /// <summary>A new array on every get, as in the engine.</summary>
        public Material[] materials
        {
            get { return (Material[])mMaterials.Clone(); }
            set { mMaterials = (Material[])value.Clone(); }
        }

        /// <summary>The part's box in world space.</summary>
        public Bounds bounds
        {
            get
            {
                Bounds b = new Bounds(transform.position, Vector3.zero);
                Quaternion rot = transform.rotation;
                Vector3 e = localSize * 0.5f;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
                    b.Encapsulate(new Bounds(transform.position + rot * corner, Vector3.zero));
                }
                return b;
            }
        }
    }

    public class Collider : Component
    {
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The first camera on an active object in the scene.</summary>
        public static Camera main
        {
            get
            {
                // This picks the first camera found rather than one tagged MainCamera, which is
                // the camera Unity looks for.
                foreach (GameObject go in Scene.objects)
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && go.activeInHierarchy)
                        return cam;
                }
                return null;
            }
        }

        float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
        float Aspect { get { return Screen.width / (float)Screen.height; } }

        /// <summary>Screen origin at the bottom left, as in the engine.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float nx = 2f * pos.x / Screen.width - 1f;
            float ny = 2f * pos.y / Screen.height - 1f;
            Vector3 dir = new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1f);
            return new Ray(transform.position, transform.rotation * dir);
        }

        /// <summary>x and y in pixels from the bottom left, z the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 pos)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (pos - transform.position);
            float sx = (p.x / (p.z * TanHalf * Aspect) + 1f) * 0.5f * Screen.width;
            float sy = (p.y / (p.z * TanHalf) + 1f) * 0.5f * Screen.height;
            return new Vector3(sx, sy, p.z);
        }
    }

    public static class Physics
    {
        /// <summary>The nearest part box of an active object that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (GameObject go in Scene.objects)
            {
                Collider col = go.GetComponent<Collider>();
                if (col == null || go.renderer == null || !go.activeInHierarchy)
                    continue;
                // A ray that starts inside a box hits it at distance 0 here, unlike Unity, whose
                // raycasts skip colliders that contain the origin. The box is the renderer's
                // axis-aligned bounds, not the collider's shape.
                float t = go.renderer.bounds.IntersectRay(ray);
                if (t >= 0 && t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo.collider = col;
                }
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>The sound device's stand-in: Play says which clip plays.</summary>
    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true;
        public AudioClip clip;
        public float volume = 1f;

        public void Play()
        {
            Console.WriteLine(clip == null ? "sound: no clip to play" : "sound: playing " + clip.name);
        }
    }
}
