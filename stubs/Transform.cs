// Stand-in for the Unity engine (outside code, not this project's): Transform, Vector3, Quaternion,
// Mathf and Time, written from the scripts' callers. Rotations are real quaternions; Euler angles
// follow Unity's order (z, then x, then y) and read back in 0..360.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint (localPosition);
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value.x, value.y, value.z);
		}

		public Vector3 up => rotation * Vector3.up;
		public int childCount => children.Count;

		public Transform GetChild (int index) => children[index];

		public Vector3 TransformPoint (Vector3 point) => position + rotation * point;

		public void Rotate (Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis (angle, axis);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		internal override Component Copy (GameObject owner)
		{
			Transform copy = (Transform)base.Copy (owner);
			copy.parentTransform = null;
			copy.children = new List<Transform> ();
			return copy;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3 (0f, 1f, 0f);
		public static Vector3 forward => new Vector3 (0f, 0f, 1f);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public override string ToString () => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0f, 0f, 0f, 1f);

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			float half = angle * MathF.PI / 360f;
			Vector3 n = axis * (1f / axis.magnitude);
			float s = MathF.Sin (half);
			return new Quaternion (n.x * s, n.y * s, n.z * s, MathF.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z) =>
			AngleAxis (y, Vector3.up) * AngleAxis (x, new Vector3 (1f, 0f, 0f)) * AngleAxis (z, Vector3.forward);

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public Vector3 eulerAngles
		{
			get
			{
				float sinX = Math.Clamp (-2f * (y * z - w * x), -1f, 1f);
				float ex = MathF.Asin (sinX);
				float ey = MathF.Atan2 (2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
				float ez = MathF.Atan2 (2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (float radians)
		{
			float d = radians * 180f / MathF.PI % 360f;
			return d < 0f ? d + 360f : d;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0f) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public static float Clamp01 (float value) => Math.Clamp (value, 0f, 1f);

		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);

		// Blends angles in degrees across the short way round 0/360.
		public static float LerpAngle (float a, float b, float t)
		{
			float gap = ((b - a) % 360f + 540f) % 360f - 180f;
			return a + gap * Clamp01 (t);
		}
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime and time are plain fields here that the host writes. In Unity both are
		/// read-only and the engine advances them each frame.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float time;
	}
}
