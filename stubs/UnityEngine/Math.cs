// Stand-in for the Unity engine: the vectors, rotations and shapes of a 2D game.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static readonly Vector3 one = new Vector3(1, 1, 1), up = new Vector3(0, 1, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }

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
			return a * (1 / d);
		}

		// Turns current towards target in the xy plane, the plane of a 2D game
		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			float angle = MathF.Atan2(current.y, current.x);
			float turn = (float)Math.IEEERemainder(MathF.Atan2(target.y, target.x) - angle, 2 * Math.PI);
			angle += Math.Clamp(turn, -maxRadiansDelta, maxRadiansDelta);
			float length = current.magnitude + Math.Clamp(target.magnitude - current.magnitude, -maxMagnitudeDelta, maxMagnitudeDelta);
			return new Vector3(MathF.Cos(angle) * length, MathF.Sin(angle) * length, 0);
		}
	}

	// A rotation about the z axis, in radians: all that a 2D game turns by
	public struct Quaternion
	{
		public float angle;

		public static readonly Quaternion identity;

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			return new Quaternion { angle = MathF.Atan2(toDirection.y, toDirection.x) - MathF.Atan2(fromDirection.y, fromDirection.x) };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			float cos = MathF.Cos(rotation.angle), sin = MathF.Sin(rotation.angle);
			return new Vector3(point.x * cos - point.y * sin, point.x * sin + point.y * cos, point.z);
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

	public struct Bounds
	{
		public Vector3 min, max;

		public Bounds(Vector3 center, Vector3 size)
		{
			min = center - size / 2;
			max = center + size / 2;
		}

		// The ray meets the box where its spans between the faces of the three axes overlap
		public bool IntersectRay(Ray ray)
		{
			float near = float.MinValue, far = float.MaxValue;
			Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far);
			Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far);
			Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far);
			return near <= far && far >= 0;
		}

		static void Slab(float origin, float direction, float min, float max, ref float near, ref float far)
		{
			float a = (min - origin) / direction, b = (max - origin) / direction;
			near = MathF.Max(near, MathF.Min(a, b));
			far = MathF.Min(far, MathF.Max(a, b));
		}
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
