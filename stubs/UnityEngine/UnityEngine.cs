// Stand-in for the Unity engine: only what the scripts of src/Assets and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion { public static Quaternion identity; }

public static class Mathf
{
    public const float PI = MathF.PI;
    public static float Cos(float f) => MathF.Cos(f);
    public static float Sin(float f) => MathF.Sin(f);
}

public static class Random
{
    /// <summary>
    /// NextSingle never returns 1, so max is never reached, whereas Unity's float Range can return
    /// max.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Time { public static float deltaTime; }

public static class Input { public static Vector3 mousePosition; }

public class WaitForSeconds(float seconds)
{
    public readonly float seconds = seconds;
}

public class Collider2D { }

public class Transform
{
    public Vector3 position, localScale = new(1, 1, 1);
    public Quaternion rotation;
}

public class Object
{
    public string name;

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var source = original as GameObject;
        var clone = Host.Put(source.name + "(Clone)", position);
        clone.transform.localScale = source.transform.localScale;
        clone.transform.rotation = rotation;
        foreach (var component in source.components)
        {
            var copy = clone.AddComponent(component.GetType());
            // Only public fields are copied, whereas Unity also copies private fields marked
            // [SerializeField], along with the object's children.
            foreach (var field in component.GetType().GetFields()) field.SetValue(copy, field.GetValue(component));
        }
        return clone as T;
    }

    /// <summary>
    /// Passing a component throws here, whereas Unity can destroy components as well as
    /// GameObjects.
    /// </summary>
    public static void Destroy(Object obj) => Host.destroyed.Add((GameObject)obj);
}

public class GameObject : Object
{
    public readonly Transform transform = new();
    public readonly List<Component> components = new();

    public GameObject(string name) => this.name = name;

    public Component AddComponent(Type type)
    {
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
}

// Orthographic, on a screen of 800 x 600 pixels.
public class Camera : Component
{
    public static Camera main;
    public float orthographicSize = 5;

    public Vector3 ScreenToWorldPoint(Vector3 point)
    {
        var at = transform.position;
        return new(at.x + (point.x - 400) * 2 * orthographicSize / 600, at.y + (point.y - 300) * 2 * orthographicSize / 600, at.z + point.z);
    }
}
