using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the engine's host: the engine's state is global, so each test starts a new game (the tests run
// one at a time) and drives it with frames of 0.02 s.
public abstract class Host {
	protected Host() => Engine.Reset();

	protected static void Run(float seconds) {
		for (float t = 0; t < seconds; t += 0.02f) Engine.Frame(0.02f);
	}

	// Holds the buttons for one frame, then lets go for half a second.
	protected static void Press(params string[] buttons) {
		Engine.Hold(buttons);
		Engine.Frame(0.02f);
		Engine.Hold();
		Run(0.5f);
	}

	protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
}
