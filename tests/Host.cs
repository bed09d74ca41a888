using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host {
	public static StringWriter Out;

	public static void Reset() {
		Engine.Clear();
		Out = new StringWriter();
		Console.SetOut(Out);
	}

	// The example's game scene after its first frame.
	public static PlayerController Game() {
		Reset();
		PlayerController player = Scenes.Game();
		Engine.Frame(1 / 60f);
		return player;
	}

	public static bool Played(string clip) {
		return Out.ToString().Contains("sound " + clip);
	}
}
