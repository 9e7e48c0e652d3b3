// Stand-in for Unity's engine (UnityEngine.dll): objects, components and transforms.
// Only the members that the game's scripts and the host call; Unity itself cannot be had here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object _obj) { return !ReferenceEquals(_obj, null) && !_obj.destroyed; }
		public static bool operator == (Object _a, Object _b) {
			bool aNull = !_a, bNull = !_b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(_a, _b);
		}
		public static bool operator != (Object _a, Object _b) { return !(_a == _b); }
		public override bool Equals (object _other) { return _other is Object o ? this == o : (_other == null && !this); }
		public override int GetHashCode () { return base.GetHashCode(); }

		// Destroy takes effect at the end of the frame, as in Unity
		public static void Destroy (Object _obj) { if (_obj) EngineLoop.pendingDestroy.Add(_obj); }
		public static void DestroyImmediate (Object _obj) { if (_obj) _obj.destroyNow(); }
		internal virtual void destroyNow () { destroyed = true; }

		public static Object Instantiate (Object _original) {
			if (_original is GameObject go) return GameObject.cloneTree(go, null, true);
			// A non-GameObject original, a component included, is shallow-copied alone and
			// attached to nothing, whereas Unity clones a component's whole GameObject and returns
			// the copy's component.
			Object copy = (Object)_original.MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}
		public static Object Instantiate (Object _original, Vector3 _position, Quaternion _rotation) {
			// Rotation is ignored and a non-GameObject original throws on the cast, while Unity
			// applies the rotation and accepts any object.
			GameObject copy = GameObject.cloneTree((GameObject)_original, null, true);
			copy.transform.position = _position;
			return copy;
		}
		internal Object shallowCopy () { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isTemplate;
		bool active = true;
		public int layer;
		public Transform transform;

		public GameObject (string _name = "New Game Object") {
			name = _name;
			isTemplate = EngineLoop.buildingPrefab;
			transform = addComponent(new Transform());
			if (isTemplate) EngineLoop.templates.Add(this);
			else EngineLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool _value) { active = _value; }

		public T AddComponent<T> () where T : Component, new() { return addComponent(new T()); }
		T addComponent<T> (T _comp) where T : Component {
			_comp.gameObject = this;
			components.Add(_comp);
			if (_comp is MonoBehaviour mb && !isTemplate) EngineLoop.behaviours.Add(mb);
			return _comp;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T t && c) return t;
			return null;
		}
		public T[] GetComponentsInChildren<T> () where T : Component { return transform.GetComponentsInChildren<T>(); }

		public static GameObject Find (string _name) {
			// Names are matched exactly, whereas Unity also accepts a path with '/' separators.
			foreach (GameObject go in EngineLoop.objects) if (go.name == _name && go.activeInHierarchy) return go;
			return null;
		}

		internal override void destroyNow () {
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.destroyNow();
			foreach (Component c in components) c.destroyed = true;
			if (transform.parent != null) transform.parent.children.Remove(transform);
			destroyed = true;
			EngineLoop.objects.Remove(this);
		}

		// プレハブの複製：部品のフィールド値をそのまま写す
		internal static GameObject cloneTree (GameObject _src, Transform _parent, bool _root) {
			GameObject copy = new GameObject(_root ? _src.name + "(Clone)" : _src.name);
			copy.layer = _src.layer;
			copy.active = _src.active;
			copy.transform.localScale = _src.transform.localScale;
			if (_parent != null) { copy.transform.parentNode = _parent; _parent.children.Add(copy.transform); }
			copy.transform.localPosition = _src.transform.localPosition;
			foreach (Component c in _src.components) {
				if (c is Transform) continue;
				// Fields are copied as they stand, so references to objects inside the prefab
				// still point at the template and lists are shared, whereas Unity remaps internal
				// references to the clone and copies serialized data.
				Component cc = (Component)c.shallowCopy();
				if (cc is MonoBehaviour mb) mb.started = false;
				copy.addComponent(cc);
			}
			foreach (Transform child in _src.transform.children) cloneTree(child.gameObject, copy.transform, false);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T> () where T : Component { return transform.GetComponentsInChildren<T>(); }
		internal override void destroyNow () {
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		internal Transform parentNode;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 lossyScale {
			get { return parentNode == null ? localScale : Vector3.Scale(parentNode.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentNode == null ? localPosition : parentNode.position + Vector3.Scale(parentNode.lossyScale, localPosition); }
			set { localPosition = parentNode == null ? value : divide(value - parentNode.position, parentNode.lossyScale); }
		}

		// 親を変えてもワールド座標と大きさはそのまま
		public Transform parent {
			get { return parentNode; }
			set {
				Vector3 worldPos = position, worldScale = lossyScale;
				if (parentNode != null) parentNode.children.Remove(this);
				parentNode = value;
				if (value != null) value.children.Add(this);
				position = worldPos;
				localScale = parentNode == null ? worldScale : divide(worldScale, parentNode.lossyScale);
			}
		}

		static Vector3 divide (Vector3 _a, Vector3 _b) {
			return new Vector3(_b.x == 0 ? _a.x : _a.x / _b.x, _b.y == 0 ? _a.y : _a.y / _b.y, _b.z == 0 ? _a.z : _a.z / _b.z);
		}

		internal new T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T>();
			collect(found);
			return found.ToArray();
		}
		void collect<T> (List<T> _found) where T : Component {
			foreach (Component c in gameObject.components) if (c is T t && c) _found.Add(t);
			foreach (Transform child in children) if (child.gameObject.activeSelf) child.collect(_found);
		}
	}
}
