// Stand-in for the Unity engine (UnityEngine): its value types and small helpers, as far as the
// game's scripts use them.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Vector2
	{
		public float x, y;

		public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Quaternion
	{
		public static Quaternion identity => default;

		// Rotation is not modelled here.
		public static Quaternion Euler(float x, float y, float z) => default;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		static bool Near(float a, float b, float reach) => Math.Abs(a - b) < reach;

		/// <summary>
		/// The comparison is strict, so boxes that only touch do not intersect here. Unity counts
		/// touching faces as intersecting.
		/// </summary>
		public bool Intersects(Bounds o) =>
			Near(center.x, o.center.x, (size.x + o.size.x) / 2f) && Near(center.y, o.center.y, (size.y + o.size.y) / 2f) && Near(center.z, o.center.z, (size.z + o.size.z) / 2f);

		// Where the ray enters the box, by the slab test.
		public bool IntersectRay(Ray ray, out float distance)
		{
			float near = 0f, far = float.PositiveInfinity;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] middle = { center.x, center.y, center.z }, half = { size.x / 2f, size.y / 2f, size.z / 2f };
			for (int axis = 0; axis < 3; axis++)
			{
				float low = middle[axis] - half[axis], high = middle[axis] + half[axis];
				if (direction[axis] == 0f)
				{
					if (origin[axis] < low || origin[axis] > high)
					{
						distance = 0f;
						return false;
					}
					continue;
				}
				float t1 = (low - origin[axis]) / direction[axis], t2 = (high - origin[axis]) / direction[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public enum ForceMode
	{
		Force,
		Impulse
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);

		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		// The upper end is left out.
		public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);

		/// <summary>
		/// The upper end is never reached here, since NextDouble stays below 1. Unity's float Range
		/// can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
