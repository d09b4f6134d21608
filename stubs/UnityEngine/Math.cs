// A plain stand-in for the Unity engine's math types: only what the game's scripts call, worked out for real.
using System;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public float magnitude => MathF.Sqrt(x * x + y * y);
    public Vector2 normalized => magnitude > 0 ? this / magnitude : new();
    public void Normalize() => this = normalized;

    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
    {
        var gap = target - current;
        return gap.magnitude <= maxDistanceDelta ? target : current + gap.normalized * maxDistanceDelta;
    }

    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 v, float d) => new(v.x * d, v.y * d);
    public static Vector2 operator /(Vector2 v, float d) => new(v.x / d, v.y / d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 down => new(0, -1, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 one => new(1, 1, 1);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);
}

public record struct Quaternion(float x, float y, float z, float w)
{
    public static Quaternion identity => new(0, 0, 0, 1);

    // The scripts turn things about z alone (x and y are 0), so this turns about z.
    public static Quaternion Euler(float x, float y, float z) => new(0, 0, MathF.Sin(z * MathF.PI / 360), MathF.Cos(z * MathF.PI / 360));

    // The straight blend of a and b by t (held to 0..1), the short way round, normalised.
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        t = Math.Clamp(t, 0, 1);
        float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
        var q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
        float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new(q.x / n, q.y / n, q.z / n, q.w / n);
    }

    // Turns v: v + 2w(u × v) + 2u × (u × v), u being the quaternion's x, y and z.
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
        return new(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
    }
}

public record struct Color(float r, float g, float b, float a = 1);

public static class Mathf
{
    public const float Rad2Deg = (float)(180 / Math.PI);
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    public static float Round(float f) => MathF.Round(f);
}
