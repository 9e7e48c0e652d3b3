// The start of the game: does Unity's part and no more. Loads the title scene, runs the frame loop
// (50 FixedUpdate steps a second), feeds the mouse from typed commands and prints what happens.
using System;
using System.IO;
using System.Text;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// Guards Scenes.Register so it runs once per process, while every Boot still resets the
	/// engine, clears the print state and reloads the title scene.
	/// </summary>
	static bool registered;
	/// <summary>
	/// Index into EngineLoop.events of the first event not yet printed. report moves it forward, so
	/// each event prints once. Boot sets it back to 0 because EngineLoop.Reset starts a new event
	/// list.
	/// </summary>
	static int reported;
	/// <summary>
	/// The last finished message-window text that was printed. An unchanged label is not printed
	/// again on every frame.
	/// </summary>
	static string lastMessage = string.Empty;

	public static void Boot (TextWriter _out = null) {
		if (!registered) { Scenes.Register(); registered = true; }
		EngineLoop.Reset();
		reported = 0;
		lastMessage = string.Empty;
		EngineLoop.LoadLevel("title");
		report(_out);
	}

	/// <summary>Runs one command line: click NAME, drag NAME TARGET, wait N, look.</summary>
	public static void Run (string _line, TextWriter _out = null) {
		// Splits into at most two parts: the command word and everything after it. "drag a b"
		// gives ["drag", "a b"]. Blank lines and lines starting with # do nothing.
		string[] words = _line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
		switch (words[0]) {
		case "click":
			// A click moves the mouse over the object and waits three frames. The button is then
			// held for one frame and released for two.
			if (!moveMouse(arg, _out)) return;
			Frames(3, _out);
			press(true, 1, _out);
			press(false, 2, _out);
			break;
		case "drag":
			string[] names = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (names.Length != 2) { _out?.WriteLine("drag needs NAME and TARGET"); return; }
			if (!moveMouse(names[0], _out)) return;
			Frames(2, _out);
			press(true, 2, _out);
			// If the target is missing, the button is still released over the source, so a drag
			// never leaves the button held down.
			if (moveMouse(names[1], _out)) Frames(3, _out);
			press(false, 1, _out);
			// After the release, this steps up to 300 more frames while a selection object is
			// still held, then one extra frame.
			for (int i = 0; i < 300 && ThisGameGlobal.isSelectionObject != null; i++) Frames(1, _out);
			Frames(1, _out);
			break;
		case "wait":
			if (int.TryParse(arg, out int n) && n >= 0) Frames(n, _out);
			else _out?.WriteLine("wait needs a number of frames");
			break;
		case "look":
			_out?.Write(Look());
			break;
		default:
			_out?.WriteLine("unknown command: " + _line.Trim());
			break;
		}
	}

	public static void Frames (int _n, TextWriter _out = null) {
		for (int i = 0; i < _n; i++) {
			EngineLoop.Step();
			report(_out);
		}
	}

	static void press (bool _down, int _frames, TextWriter _out) {
		Input.mouseButtons[0] = _down;
		Frames(_frames, _out);
	}

	static bool moveMouse (string _name, TextWriter _out) {
		GameObject go = GameObject.Find(_name);
		UnityEngine.Camera cam = UnityEngine.Camera.main;
		if (!go || !cam) {
			_out?.WriteLine("no object " + _name);
			return false;
		}
		// Only the pointer position changes here; the button state stays as press last set it.
		Input.mousePosition = cam.WorldToScreenPoint(go.transform.position);
		return true;
	}

	// ログ、読み込んだシーン、鳴らした音、打ち終わったメッセージ
	static void report (TextWriter _out) {
		for (; reported < EngineLoop.events.Count; reported++) {
			string e = EngineLoop.events[reported];
			string[] w = e.Split(' ', 3);
			// A "play BGM x" event prints as "BGM x". Any other channel, as in "play SE2 x",
			// prints as "SE x". SE_cursor events are skipped but still counted as reported.
			if (w[0] == "play") {
				if (w[1] == "SE_cursor") continue;
				e = (w[1] == "BGM" ? "BGM " : "SE ") + (w.Length > 2 ? w[2] : string.Empty);
			}
			_out?.WriteLine(e);
		}
		GameObject label = Module_ThisGame.getGameObjectFromName("MessageWindowLabel");
		// Nothing is read while the label has an Orig_TypeWriterEffect component. A message is
		// printed once that component is gone.
		if (!label || label.GetComponent<Orig_TypeWriterEffect>() != null) return;
		string text = label.GetComponent<UILabel>().text;
		// Blank text clears lastMessage, so the same text shown again later prints again.
		if (text.Trim() == string.Empty) lastMessage = string.Empty;
		else if (text != lastMessage) {
			lastMessage = text;
			_out?.WriteLine("message " + text.Replace("\n", " / "));
		}
	}

	public static string Look () {
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("rumiaScene " + ThisGameGlobal.rumiaScene + "  rumiaStageNum " + ThisGameGlobal.rumiaStageNum + "  isFaled " + ThisGameGlobal.isFaled);
		if (ThisGameGlobal.rumia_tf) {
			// Facing comes from the sign of localScale.x. Every animator bool that is currently
			// true is listed after "anim".
			sb.Append("rumia " + (Vector2)ThisGameGlobal.rumia_tf.position + (ThisGameGlobal.rumia_tf.localScale.x >= 0 ? " facing right" : " facing left") + "  anim");
			foreach (var kv in ThisGameGlobal.rumia_ani.bools) if (kv.Value) sb.Append(" " + kv.Key);
			sb.AppendLine();
		}
		GameObject min = GameObject.Find("Stage_num_min");
		// Each timer digit is the part of its sprite's name after the last underscore, so a sprite
		// named num_7 prints 7. A digit with no sprite prints a space.
		if (min) sb.AppendLine("timer " + digit("Stage_num_min") + ":" + digit("Stage_num_sec10") + digit("Stage_num_sec1"));
		GameObject label = Module_ThisGame.getGameObjectFromName("MessageWindowLabel");
		if (label) sb.AppendLine("message " + label.GetComponent<UILabel>().text.Replace("\n", " / "));
		sb.Append("roots");
		foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>()) if (go.transform.parent == null && go.activeSelf) sb.Append(" | " + go.name);
		sb.AppendLine();
		return sb.ToString();
	}

	static string digit (string _name) {
		// Needs the named object to exist with a SpriteRenderer. Look calls this only after it has
		// found Stage_num_min.
		Sprite s = GameObject.Find(_name).GetComponent<SpriteRenderer>().sprite;
		return s ? s.name.Substring(s.name.LastIndexOf('_') + 1) : " ";
	}
}
