// Stand-in for the Unity engine, which can't be had here: box colliders, bodies that fall and land,
// trigger messages and ray casts. A collider is the box of its transform's localScale around its
// position; rotation is not taken into it, and bodies meet only on the way down.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force
	}

	public sealed class Rigidbody : Component
	{
		public bool useGravity = true;

		public bool isKinematic;

		public Vector3 velocity;

		internal Vector3 force;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			this.force += force;
		}
	}

	public sealed class Collider : Component
	{
		public bool isTrigger;

		internal Vector3 min
		{
			get { return transform.position - transform.localScale / 2; }
		}

		internal Vector3 max
		{
			get { return transform.position + transform.localScale / 2; }
		}

		internal bool Overlaps(Collider other, bool alongY = true)
		{
			return min.x < other.max.x && other.min.x < max.x && min.z < other.max.z && other.min.z < max.z
				&& (!alongY || (min.y < other.max.y && other.min.y < max.y));
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;

		public Collider collider;

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return collider == null ? null : collider.rigidbody; }
		}
	}

	public static class Physics
	{
		private static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>The nearest collider in front of the ray, within distance, whose object's layer
		/// is in layerMask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (var collider in Object.FindObjectsOfType<Collider>())
			{
				if ((layerMask & (1 << collider.gameObject.layer)) == 0)
					continue;
				float enter = 0, leave = float.PositiveInfinity;
				Vector3 min = collider.min, max = collider.max;
				float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, way = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] low = { min.x, min.y, min.z }, high = { max.x, max.y, max.z };
				for (int axis = 0; axis < 3; axis++)
				{
					float t1 = (low[axis] - origin[axis]) / way[axis], t2 = (high[axis] - origin[axis]) / way[axis];
					enter = Math.Max(enter, Math.Min(t1, t2));
					leave = Math.Min(leave, Math.Max(t1, t2));
				}
				if (enter <= leave && enter <= nearest)
				{
					nearest = enter;
					hitInfo.collider = collider;
					hitInfo.point = ray.origin + ray.direction * enter;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>One step of dt seconds, which the host runs each frame.</summary>
		public static void Simulate(float dt)
		{
			var colliders = Object.FindObjectsOfType<Collider>();
			foreach (var body in Object.FindObjectsOfType<Rigidbody>())
			{
				if (body.isKinematic)
				{
					body.velocity = Vector3.zero;
					continue;
				}
				// Every body here weighs 1.
				body.velocity += body.force * dt;
				if (body.useGravity)
					body.velocity += gravity * dt;
				body.force = Vector3.zero;
				var own = body.collider;
				float half = body.transform.localScale.y / 2, bottom = body.transform.position.y - half;
				body.transform.position += body.velocity * dt;
				if (own == null || own.isTrigger || body.velocity.y > 0)
					continue;
				// A body that comes down through the top of a solid collider stops on it.
				float? ground = null;
				foreach (var other in colliders)
					if (other != own && !other.isTrigger && own.Overlaps(other, false)
						&& bottom >= other.max.y - 0.001f && body.transform.position.y - half < other.max.y)
						ground = Math.Max(ground ?? other.max.y, other.max.y);
				if (ground != null)
				{
					body.transform.position.y = ground.Value + half;
					body.velocity.y = 0;
				}
			}
			// A trigger overlapping another collider, one of the two with a body, tells both objects
			// each step, and once more when they part.
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && (a.rigidbody != null || b.rigidbody != null) && a.Overlaps(b))
						now.Add((a, b));
				}
			foreach (var pair in now)
				Tell(pair, "OnTriggerStay");
			foreach (var pair in touching)
				if (!now.Contains(pair))
					Tell(pair, "OnTriggerExit");
			touching = now;
		}

		private static void Tell((Collider, Collider) pair, string message)
		{
			pair.Item1.gameObject.SendMessage(message, pair.Item2);
			pair.Item2.gameObject.SendMessage(message, pair.Item1);
		}
	}
}
