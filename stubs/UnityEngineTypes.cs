// Stand-in for Unity's value types, small components and services; flat ground at height 0 is the navmesh.
using System;

namespace UnityEngine;

/// <summary>
/// Equality here compares each component exactly, unlike Unity's ==, which counts nearly equal
/// vectors as equal.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;
    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Distance(Vector3 a, Vector3 b) => (a + -b).magnitude;
}

public enum LightShadows { None, Hard, Soft }

public class Light : Behaviour { public LightShadows shadows; }

public class Rigidbody : Component { }

public class AudioSource : Behaviour { public bool isPlaying; public void Play() => isPlaying = true; }

public class CanvasGroup : Behaviour { public float alpha = 1; public bool interactable = true, blocksRaycasts = true; }

public class Collision { public GameObject gameObject; public Vector3 relativeVelocity; }

public static class Resources
{
    /// <summary>
    /// Unity returns null when no asset is found at the path; this stub always returns a new
    /// component of the requested type.
    /// </summary>
    public static Object Load(string path, Type systemTypeInstance) // a blank prefab, outside the scene
    {
        var prefab = new GameObject(path);
        GameObject.scene.Remove(prefab);
        return prefab.AddComponent(systemTypeInstance);
    }
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Time { public static float deltaTime; } // set by the host part

public static class Random
{
    public static Vector3 insideUnitSphere => new Vector3(Unit(), Unit(), Unit()) is var point && point.magnitude <= 1 ? point : insideUnitSphere;

    static float Unit() => (float)(System.Random.Shared.NextDouble() * 2 - 1);
}

public struct NavMeshHit { public Vector3 position; }

public static class NavMesh
{
    public const int AllAreas = -1;

    public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
    {
        hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
        return Math.Abs(sourcePosition.y) <= maxDistance;
    }
}
