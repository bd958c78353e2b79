using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the engine's host: the engine's state is global, so each test starts a new game (the tests run
// one at a time) and drives it with frames of 0.02 s.
public abstract class Host {
	protected Host() => Engine.Reset();

	protected static void Run(float seconds) {
		for (var frames = System.Math.Round(seconds * 50); frames > 0; frames--) Engine.Frame(0.02f);
	}

	protected static void Press(string button, int times = 1) {
		for (; times > 0; times--) Program.Press(button);
	}

	protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	protected static void Near(Vector3 expected, Vector3 actual) {
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}
}
