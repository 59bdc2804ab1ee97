// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems), which is not rebuilt:
// objects that FindObjectOfType can find, GameObjects with components and children, and the few components and
// attributes that the save code names. The host (the example) does the engine's part: it creates the objects and
// calls Awake and the events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A plain component has no native pointer; an interop one has.</summary>
    public class Object : Il2CppSystem.Object
    {
        static readonly List<Object> LiveObjects = new List<Object>();

        public Object() : this(IntPtr.Zero) { }

        public Object(IntPtr pointer) : base(pointer)
        {
            lock (LiveObjects) LiveObjects.Add(this);
        }

        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            // Gives the first T ever created, in creation order; objects never leave this list,
            // unlike Unity, which finds only active, loaded objects.
            lock (LiveObjects) return LiveObjects.OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> _components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// This constructor leaves transform null, unlike Unity, where every GameObject has a
        /// Transform.
        /// </summary>
        public GameObject(IntPtr pointer) : base(pointer) { }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            // The name is copied once, unlike Unity, where a component's name is always its
            // GameObject's; RequireComponent is not enforced here.
            T component = new T { gameObject = this, name = name };
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => _components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public Component() { }

        public Component(IntPtr pointer) : base(pointer) { }

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        /// <summary>This object first, then its children, depth first.</summary>
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform._children.Select(child => child.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> _children = new List<Transform>();

        public Transform() { }

        public Transform(IntPtr pointer) : base(pointer) { }

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?._children.Remove(this);
            parent = newParent;
            newParent?._children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        public MonoBehaviour() { }

        public MonoBehaviour(IntPtr pointer) : base(pointer) { }
    }

    public class Sprite : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { RequiredComponent = requiredComponent; }

        public Type RequiredComponent { get; }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour { }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public interface ISelectHandler
    {
        void OnSelect(BaseEventData eventData);
    }
}
