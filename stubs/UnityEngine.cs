// Stand-in for Unity's scene objects (no physics, no rendering): the host part sends them Start, Update and the rest.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    // As in Unity, an object no longer in the scene tests false.
    public static implicit operator bool(Object o) => o != null && GameObject.scene.Contains(o as GameObject ?? (o as Component)?.gameObject);

    public static Object FindObjectOfType(Type type) => GameObject.scene.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

    /// <summary>
    /// Unity clones the whole object with every component and its field values; this stub makes a
    /// new object holding only a fresh component of the original's type.
    /// </summary>
    public static Object Instantiate(Object original) =>
        new GameObject(((Component)original).gameObject.name + "(Clone)").AddComponent(original.GetType());

    public static void DontDestroyOnLoad(Object target) { }
}

public class GameObject : Object
{
    public static readonly List<GameObject> scene = new();
    internal readonly List<Component> components = new();
    public string tag = "Untagged";
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
        transform = AddComponent<Transform>();
    }

    public static GameObject Find(string name) => scene.Find(g => g.name == name);

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        var component = (Component)Activator.CreateInstance(type, true);
        component.gameObject = this;
        components.Add(component);
        Call(component, "Awake", null);
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        // When no component has the method, Unity by default logs an error; this stub silently
        // does nothing.
        foreach (var component in components.ToArray()) Call(component, methodName, value);
    }

    static void Call(Component component, string methodName, object value)
    {
        var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour { }

public class Transform : Component, IEnumerable
{
    public Vector3 position, eulerAngles;
    readonly List<Transform> children = new();

    public Transform parent { set => value.children.Add(this); }

    public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;

    public IEnumerator GetEnumerator() => children.GetEnumerator();
}
