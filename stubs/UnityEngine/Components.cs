// Stand-in for Unity's engine (UnityEngine.dll): camera, sprites, animator, audio, line renderer,
// blank assets and the attributes the scripts carry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static float screenWidth = 960, screenHeight = 540;
		public float orthographicSize = 5;

		public static Camera main {
			get {
				// Returns the first enabled, active camera found, ignoring tags, whereas Unity
				// returns the first enabled camera tagged MainCamera.
				foreach (Camera c in Resources.FindObjectsOfTypeAll<Camera>()) if (c.enabled && c.gameObject.activeInHierarchy) return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 _screen) {
			// Assumes an unrotated orthographic camera and a fixed 960×540 screen, where Unity
			// uses the real screen size and the camera's projection.
			float unit = 2 * orthographicSize / screenHeight;
			Vector3 p = transform.position;
			return new Vector3(p.x + (_screen.x - screenWidth / 2) * unit, p.y + (_screen.y - screenHeight / 2) * unit, p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 _world) {
			float unit = 2 * orthographicSize / screenHeight;
			Vector3 p = transform.position;
			return new Vector3((_world.x - p.x) / unit + screenWidth / 2, (_world.y - p.y) / unit + screenHeight / 2, 0);
		}
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		/// <summary>The bool parameters as set so far (the host shows the true ones).</summary>
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool (string _name, bool _value) { bools[_name] = _value; }
		public bool GetBool (string _name) { return bools.TryGetValue(_name, out bool v) && v; }
	}

	/// <summary>A blank placeholder clip: zero seconds long.</summary>
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		bool playing;

		// 長さ0の空のクリップは、ループでなければすぐ終わる
		public bool isPlaying { get { return playing && clip && (loop || clip.length > 0); } }

		public void Play () {
			playing = true;
			EngineLoop.events.Add("play " + name + " " + (clip ? clip.name : ""));
		}
		public void PlayOneShot (AudioClip _clip) { EngineLoop.events.Add("play " + name + " " + (_clip ? _clip.name : "")); }
		public void Stop () { playing = false; }
	}

	public class LineRenderer : Component { }

	[AttributeUsage(AttributeTargets.All)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type _type) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string _menuName) { }
	}
}

namespace UnityEngine.SceneManagement
{
	// MainUpdate と MainControl が using するだけの名前空間
	public static class SceneManager { }
}
