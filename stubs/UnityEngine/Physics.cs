// Stand-in for Unity's engine (UnityEngine): cameras and the physics, boxes only, axis-aligned in world
// space from each box's position and scale, its rotation left out.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The enabled camera tagged "MainCamera".
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing here moves a body, unlike Unity, where a rigidbody that is not kinematic falls
		/// under gravity; here it only lets boxes collide.
		/// </summary>
		public bool isKinematic;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position, s = Vector3.Scale(size, transform.lossyScale);
			Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			min = c - half;
			max = c + half;
		}
	}

	/// <summary>
	/// Carries nothing, while Unity's Collision gives the other collider, the contact points and
	/// the relative velocity.
	/// </summary>
	public class Collision
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		static HashSet<Tuple<BoxCollider, BoxCollider>> s_contacts = new HashSet<Tuple<BoxCollider, BoxCollider>>();

		static BoxCollider[] Boxes() { return Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled).ToArray(); }

		// The nearest box that the ray enters; a box that holds the origin is passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction / direction.magnitude;
			float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
			foreach (BoxCollider box in Boxes())
			{
				Vector3 min, max;
				box.Bounds(out min, out max);
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				double enter = double.NegativeInfinity, exit = double.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					if (dir[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) exit = -1; continue; }
					double a = (lo[i] - o[i]) / dir[i], b = (hi[i] - o[i]) / dir[i];
					enter = Math.Max(enter, Math.Min(a, b));
					exit = Math.Min(exit, Math.Max(a, b));
				}
				if (enter > 0 && enter <= exit && (hitInfo.collider == null || enter < hitInfo.distance))
				{
					hitInfo.collider = box;
					hitInfo.distance = (float)enter;
				}
			}
			return hitInfo.collider != null;
		}

		// One physics step: boxes that overlap send the trigger or collision messages.
		internal static void Simulate()
		{
			BoxCollider[] boxes = Boxes();
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j])
						&& (Trigger(boxes[i], boxes[j]) || boxes[i].rigidbody != null || boxes[j].rigidbody != null))
						now.Add(Tuple.Create(boxes[i], boxes[j]));
			foreach (var pair in now) Contact(pair, s_contacts.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in s_contacts) if (!now.Contains(pair) && pair.Item1 && pair.Item2) Contact(pair, "Exit");
			s_contacts = now;
		}

		internal static void Clear() { s_contacts.Clear(); }

		static bool Trigger(BoxCollider a, BoxCollider b) { return a.isTrigger || b.isTrigger; }

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		static void Contact(Tuple<BoxCollider, BoxCollider> pair, string phase)
		{
			// Unlike Unity, triggers fire here even when neither box has a rigidbody, and no
			// OnCollisionStay is sent, whereas Unity sends it each frame of contact.
			if (Trigger(pair.Item1, pair.Item2))
			{
				pair.Item1.gameObject.SendMessage("OnTrigger" + phase, pair.Item2, SendMessageOptions.DontRequireReceiver);
				pair.Item2.gameObject.SendMessage("OnTrigger" + phase, pair.Item1, SendMessageOptions.DontRequireReceiver);
			}
			else if (phase != "Stay")
			{
				pair.Item1.gameObject.SendMessage("OnCollision" + phase, new Collision(), SendMessageOptions.DontRequireReceiver);
				pair.Item2.gameObject.SendMessage("OnCollision" + phase, new Collision(), SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
