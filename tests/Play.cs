/*
 * Lets tests start the program from the beginning and play it with the player's commands. Restart
 * brings every static field back to its start-up value, clears save data unless asked to keep it,
 * seeds Random with 1 and boots the title. Because all game state is static, tests must run one at
 * a time, as the assembly attribute enforces. Run, Find, Saw and WaitUntil issue commands, look up
 * objects by name, search the event log, and advance frames until a condition holds.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 試験用：プログラムを最初から始め、プレイヤーと同じコマンドで遊ぶ
public static class Play
{
	public static void Restart (bool _keepSaveData = false) {
		if (!_keepSaveData) PlayerPrefs.DeleteAll();
		// 静的な値を起動したときの値に戻す
		if (initial == null) {
			initial = new Dictionary<FieldInfo, object>();
			foreach (System.Type t in typeof(ThisGameGlobal).Assembly.GetTypes()) {
				if (t.IsGenericTypeDefinition) continue;
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					// Arrays are cloned into the snapshot, and cloned again at every restore. This
					// way a test that changes an element, such as a gem flag, cannot alter the
					// stored start-up value.
					if (!f.IsLiteral && !f.IsInitOnly) initial[f] = copy(f.GetValue(null));
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> kv in initial) kv.Key.SetValue(null, copy(kv.Value));
		// A fixed seed makes the random hints and any other draws repeat from run to run.
		Random.InitState(1);
		Game.Boot();
	}

	static Dictionary<FieldInfo, object> initial;
	static object copy (object _value) { return _value is System.Array a ? a.Clone() : _value; }

	public static void Run (params string[] _lines) {
		foreach (string line in _lines) Game.Run(line);
	}

	public static GameObject Find (string _name) { return Module_ThisGame.getGameObjectFromName(_name); }

	/// <summary>
	/// Saw matches whole event strings exactly, never prefixes.
	/// </summary>
	public static bool Saw (string _event) { return EngineLoop.events.Contains(_event); }

	public static void WaitUntil (System.Func<bool> _done, int _maxFrames = 3000) {
		// The condition is tested before each frame, so a condition already true costs no frames.
		// The final assertion reports a timeout if the limit ran out first.
		for (int i = 0; i < _maxFrames && !_done(); i++) Game.Frames(1);
		Assert.True(_done(), "timed out");
	}

	/// <summary>Title, "start", the map's icon, until the stage is set up.</summary>
	public static void EnterMap (int _map) {
		Restart();
		Run("click Title_start", "wait 60", "click Map" + _map, "wait 330");
	}

	/// <summary>Map 1 stage A: a jump before the rock, Start, until stage B is set up.</summary>
	public static void ClearStage001A () {
		EnterMap(1);
		Run("drag Stage_item_iconAAA Stage_Grid_3", "click Stage_startButton");
		WaitUntil(() => ThisGameGlobal.rumiaStageNum == 1 && ThisGameGlobal.rumiaScene == 1);
		Run("wait 40");
	}

	public static void NoErrors () {
		// The failing error event is passed as the assertion message.
		foreach (string e in EngineLoop.events) Assert.False(e.StartsWith("error"), e);
	}
}
