// A small working replacement for the iTween tween library: MoveTo, ShakePosition and Stop alone, each
// tween a component on its object that moves it, linearly, in world space, on the engine's frames.
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	static readonly List<iTween> running = new List<iTween>();
	static readonly System.Random random = new System.Random();
	Vector3 from, to, amount;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time) => Run(target, position, Vector3.zero, time);

	// Shakes within plus or minus amount, then puts the object back where it was.
	public static void ShakePosition(GameObject target, Vector3 amount, float time) =>
		Run(target, target.transform.position, amount, time);

	public static void Stop() {
		running.ForEach(DestroyImmediate);
		running.Clear();
	}

	static void Run(GameObject target, Vector3 to, Vector3 amount, float time) {
		var tween = target.AddComponent<iTween>();
		(tween.from, tween.to, tween.amount, tween.time) = (target.transform.position, to, amount, time);
		running.Add(tween);
	}

	void Update() {
		elapsed += Time.deltaTime;
		var shake = new Vector3(amount.x * Next(), amount.y * Next(), amount.z * Next());
		transform.position = elapsed < time ? Vector3.Lerp(from, to, elapsed / time) + shake : to;
		if (elapsed < time) return;
		running.Remove(this);
		DestroyImmediate(this);
	}

	static float Next() => (float)random.NextDouble() * 2 - 1;
}
