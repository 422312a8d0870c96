// Stand-in for the Unity engine: the value types and enums that the game's scripts use.
using System;

namespace UnityEngine {

public struct Vector2 {

    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Vector3 {

    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3 operator *(Vector3 a, float d)
    {
        return new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    internal static Vector3 Cross(Vector3 a, Vector3 b)
    {
        return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    internal static Vector3 Normal(Vector3 a)
    {
        return a * (1 / Distance(a, new Vector3()));
    }

    public override string ToString()
    {
        // Trailing zeros are dropped, as in (0, 0, 40), where Unity prints a fixed count of
        // decimals.
        return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }
}

public struct Rect {

    public float x, y, width, height;

    public Rect(float x, float y, float width, float height)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }

    internal bool Contains(Vector2 point)
    {
        return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public override string ToString()
    {
        return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})");
    }
}

public struct Color {

    public float r, g, b, a;

    public static Color yellow { get { return new Color { r = 1, g = 0.92f, b = 0.016f, a = 1 }; } }
}

/// <summary>
/// Escape alone, valued 0, where Unity's KeyCode lists every key and values Escape 27.
/// </summary>
public enum KeyCode { Escape }

public enum PlayMode { StopAll }

public enum ScaleMode { ScaleAndCrop }

public enum AndroidActivityIndicatorStyle { Large }
}
