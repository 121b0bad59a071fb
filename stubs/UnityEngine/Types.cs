// Stand-in for Unity's value types, time, helpers and attributes: only what the scripts call.
using System;

namespace UnityEngine;

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public struct Color(float r, float g, float b, float a)
{
    public float r = r, g = g, b = b, a = a;
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
}

public static class Random
{
    private static System.Random _random = new();
    public static float value => (float)_random.NextDouble();
    public static float Range(float min, float max) => min + (max - min) * value;
}

public static class Time
{
    public static float time { get; internal set; }
    /// <summary>
    /// A fixed 1/60 s here, unlike Unity, where it is the measured length of the last frame.
    /// </summary>
    public static float deltaTime => 1 / 60f;
}

public static class Application
{
    public static void Quit() => Engine.quit = true;
}

public class WaitForSeconds(float seconds)
{
    internal float seconds = seconds;
}

public class ContextMenuAttribute : Attribute
{
    public ContextMenuAttribute(string itemName) { }
}
