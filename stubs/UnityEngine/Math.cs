// Stand-in for the Unity engine, which can't be had here: the value types that the scripts use.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, Quaternion keeps its Euler angles exactly as they are set; Unity stores x, y,
	/// z and w and reads eulerAngles back between 0 and 360. So an angle of -90 reads back as -90
	/// here.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance(Vector2 a, Vector2 b)
		{
			return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 right
		{
			get { return new Vector3(1, 0, 0); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0, 0, 1); }
		}

		public float magnitude
		{
			get { return MathF.Sqrt(x * x + y * y + z * z); }
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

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

		public static Vector3 operator /(Vector3 a, float d)
		{
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}
	}

	/// <summary>A rotation, held here as the Euler angles in degrees that the scripts read and
	/// write, applied z first, then x, then y, as the engine does.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 v)
		{
			var r = rotation.eulerAngles * (MathF.PI / 180);
			v = new Vector3(v.x * MathF.Cos(r.z) - v.y * MathF.Sin(r.z), v.x * MathF.Sin(r.z) + v.y * MathF.Cos(r.z), v.z);
			v = new Vector3(v.x, v.y * MathF.Cos(r.x) - v.z * MathF.Sin(r.x), v.y * MathF.Sin(r.x) + v.z * MathF.Cos(r.x));
			return new Vector3(v.x * MathF.Cos(r.y) + v.z * MathF.Sin(r.y), v.y, v.z * MathF.Cos(r.y) - v.x * MathF.Sin(r.y));
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			// A zero direction gives NaN components here; Unity's Ray makes it the zero vector
			// instead.
			this.direction = direction / direction.magnitude;
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}
}
