// Stand-in for Unity's engine (UnityEngine): Transform and the math types (Vector2, Vector3, Quaternion,
// Mathf, Color).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				// The world position, rotation and scale are kept.
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (m_parent != null) m_parent.m_children.Remove(this);
				m_parent = value;
				if (value != null) value.m_children.Add(this);
				position = p;
				rotation = r;
				localScale = value == null ? s : Vector3.Scale(s, Inverse(value.lossyScale));
			}
		}

		public Vector3 lossyScale { get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + m_parent.rotation * Vector3.Scale(m_parent.lossyScale, localPosition); }
			set { localPosition = m_parent == null ? value : Vector3.Scale(Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position), Inverse(m_parent.lossyScale)); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return m_children.Count; } }

		public Transform GetChild(int index) { return m_children[index]; }
		public Transform FindChild(string name) { return m_children.FirstOrDefault(c => c.name == name); }

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulerAngles);
			else rotation = Quaternion.Euler(eulerAngles) * rotation;
		}
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		static Vector3 Inverse(Vector3 s) { return new Vector3(1f / s.x, 1f / s.y, 1f / s.z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1);
		public static readonly Vector3 up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1);

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		// As in the engine, vectors closer than 1e-5 count as equal.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		// Rotates round z, then x, then y, in degrees, as the engine's Euler does.
		public static Quaternion Euler(float x, float y, float z) { return Axis(0, y, 0) * Axis(x, 0, 0) * Axis(0, 0, z); }
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }
		static Quaternion Axis(float x, float y, float z)
		{
			double a = (x + y + z) * Math.PI / 360;
			float s = (float)Math.Sin(a);
			return new Quaternion(x != 0 ? s : 0, y != 0 ? s : 0, z != 0 ? s : 0, (float)Math.Cos(a));
		}

		public Vector3 eulerAngles
		{
			get
			{
				double m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y), m12 = 2 * (y * z - w * x);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3(Degrees(Math.Asin(Math.Max(-1, Math.Min(1, -m12)))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
			}
		}
		static float Degrees(double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }

		// Looks along forward with the world's up kept up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			// A zero forward vector gives NaN components here, whereas Unity logs that the viewing
			// vector is zero and returns the identity rotation.
			Vector3 f = forward / forward.magnitude;
			return Euler(Degrees(Math.Asin(-f.y)), Degrees(Math.Atan2(f.x, f.z)), 0);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { dot = -dot; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
			double wa = 1 - t, wb = t;
			if (dot < 0.9995)
			{
				double angle = Math.Acos(dot), sin = Math.Sin(angle);
				wa = Math.Sin((1 - t) * angle) / sin;
				wb = Math.Sin(t * angle) / sin;
			}
			Quaternion q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		/// <summary>
		/// Components are compared exactly here, while Unity compares colours as four-component
		/// vectors within a small tolerance, so nearly equal colours count as equal there.
		/// </summary>
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode(); }
	}
}
