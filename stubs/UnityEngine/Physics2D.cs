// Stand-in for Unity's engine (UnityEngine.dll): 2D colliders as axis-aligned boxes scaled by the
// transform, Linecast and OverlapPoint, layers, and bodies that fall and rest on solid colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual Vector2 extent { get { return new Vector2(1, 1); } }

		internal bool isLive { get { return this && enabled && gameObject.activeInHierarchy; } }
		internal void bounds (out Vector2 _min, out Vector2 _max) {
			Vector3 p = transform.position, s = transform.lossyScale;
			Vector2 e = extent;
			// Every collider is an axis-aligned box with no offset or rotation; a
			// PolygonCollider2D counts as a 1×1 box scaled by the transform, not its polygon as in
			// Unity.
			float hx = Math.Abs(e.x * s.x) / 2, hy = Math.Abs(e.y * s.y) / 2;
			_min = new Vector2(p.x - hx, p.y - hy);
			_max = new Vector2(p.x + hx, p.y + hy);
		}

		internal static IEnumerable<Collider2D> all () {
			foreach (Collider2D c in Resources.FindObjectsOfTypeAll<Collider2D>()) if (c.isLive) yield return c;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 extent { get { return size; } }
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
		public static implicit operator bool (RaycastHit2D _hit) { return _hit.collider; }
	}

	public static class LayerMask
	{
		/// <summary>The project's layer table (Unity keeps it in the project settings); the host fills it.</summary>
		public static string[] layerNames = new string[32];
		public static int NameToLayer (string _name) { return Array.IndexOf(layerNames, _name); }
	}

	public class Rigidbody2D : Component
	{
		public float mass = 1, drag, angularDrag = 0.05f, gravityScale = 1;
		public Vector2 velocity;
	}

	public static class Physics2D
	{
		public static float gravity = -9.81f;

		// 線分に触れるコライダーのうち、始点に一番近いもの
		public static RaycastHit2D Linecast (Vector2 _start, Vector2 _end, int _layerMask) {
			RaycastHit2D hit = new RaycastHit2D();
			float best = float.MaxValue;
			foreach (Collider2D c in Collider2D.all()) {
				if ((_layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.bounds(out Vector2 min, out Vector2 max);
				float t = segmentEntry(_start, _end, min, max);
				if (t < best) { best = t; hit.collider = c; }
			}
			return hit;
		}

		static float segmentEntry (Vector2 _a, Vector2 _b, Vector2 _min, Vector2 _max) {
			float t0 = 0, t1 = 1;
			if (!clip(_a.x, _b.x - _a.x, _min.x, _max.x, ref t0, ref t1)) return float.MaxValue;
			if (!clip(_a.y, _b.y - _a.y, _min.y, _max.y, ref t0, ref t1)) return float.MaxValue;
			return t0;
		}

		static bool clip (float _p, float _d, float _min, float _max, ref float _t0, ref float _t1) {
			if (_d == 0) return _p >= _min && _p <= _max;
			float ta = (_min - _p) / _d, tb = (_max - _p) / _d;
			if (ta > tb) { float tmp = ta; ta = tb; tb = tmp; }
			_t0 = Math.Max(_t0, ta);
			_t1 = Math.Min(_t1, tb);
			return _t0 <= _t1;
		}

		// 点の下にあるコライダーのうち一番手前（zが小さい、後から作られた）もの
		public static Collider2D OverlapPoint (Vector2 _point) {
			Collider2D top = null;
			foreach (Collider2D c in Collider2D.all()) {
				c.bounds(out Vector2 min, out Vector2 max);
				if (_point.x < min.x || _point.x > max.x || _point.y < min.y || _point.y > max.y) continue;
				if (top == null || c.transform.position.z <= top.transform.position.z) top = c;
			}
			return top;
		}

		// 重力のある体は落ちて、固い（トリガーでない）コライダーの上で止まる
		internal static void simulate (float _dt) {
			// Only falling and landing on the top of solid boxes is modelled; mass, drag, sideways
			// and upward contacts and collision messages are ignored, unlike Unity's physics.
			List<Collider2D> solids = new List<Collider2D>();
			foreach (Collider2D c in Collider2D.all()) if (!c.isTrigger) solids.Add(c);
			foreach (Rigidbody2D body in Resources.FindObjectsOfTypeAll<Rigidbody2D>()) {
				if (!body.gameObject.activeInHierarchy) continue;
				Transform tf = body.transform;
				body.velocity.y += gravity * body.gravityScale * _dt;
				Vector3 pos = tf.position;
				Collider2D own = body.GetComponent<Collider2D>();
				float halfWidth = 0, halfHeight = 0;
				if (own) {
					own.bounds(out Vector2 omin, out Vector2 omax);
					halfWidth = (omax.x - omin.x) / 2;
					halfHeight = (omax.y - omin.y) / 2;
				}
				float oldBottom = pos.y - halfHeight;
				pos.x += body.velocity.x * _dt;
				pos.y += body.velocity.y * _dt;
				float newBottom = pos.y - halfHeight;
				if (body.gravityScale > 0 && body.velocity.y <= 0) {
					float landTop = float.MinValue;
					foreach (Collider2D s in solids) {
						if (s.gameObject == body.gameObject) continue;
						s.bounds(out Vector2 min, out Vector2 max);
						if (pos.x + halfWidth <= min.x || pos.x - halfWidth >= max.x) continue;
						if (max.y <= oldBottom + 0.001f && max.y >= newBottom && max.y > landTop) landTop = max.y;
					}
					if (landTop > float.MinValue) {
						pos.y = landTop + halfHeight;
						body.velocity.y = 0;
					}
				}
				tf.position = pos;
			}
		}
	}
}
