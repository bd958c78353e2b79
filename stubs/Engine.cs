// A plain stand-in for the Unity engine (Unity 4's interface): the objects, components and statics that
// the scripts call, and the engine's part in a frame. Nothing is drawn, heard or simulated, and no scene
// is read: a host builds the objects, sends collisions with SendMessage and drives the game through Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Unity's objects, components and static input, time and level state, kept in shared static
	/// lists that Engine.Frame walks in a fixed order each frame: Start for new behaviours, Update,
	/// due coroutines, LateUpdate, camera render messages, then deferred destroys and a pending
	/// level load.
	/// </summary>
	public class Object {
		internal bool dead;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) => o is { dead: false };
		/// <summary>
		/// Only a GameObject can be copied in this stub, unlike Unity, whose Instantiate also takes
		/// a component and then copies its whole object.
		/// </summary>
		public static Object Instantiate(Object original) => ((GameObject)original).Copy();
		public static void Destroy(Object o) => Engine.doomed.Add(o);
		public static void DestroyImmediate(Object o) => o.Kill();
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
		internal virtual void Kill() => dead = true;
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name) {
			this.name = name;
			Engine.scene.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform => (Transform)components[0];
		public Camera camera => GetComponent<Camera>();
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Send(c, "Awake", null);
			return c;
		}

		public void SendMessage(string methodName, object value = null) {
			// A message that no component takes is dropped silently here, unlike Unity, which by
			// default logs an error.
			foreach (var c in components.ToList()) Engine.Send(c, methodName, value);
		}

		// A copy at the root with a copy of each component, awoken once all are there.
		internal GameObject Copy() {
			var g = new GameObject(name + "(Clone)");
			g.components.Clear();
			g.components.AddRange(components.Select(c => c.CopyTo(g)));
			g.transform.parent = null;
			foreach (var c in g.components.ToList()) Engine.Send(c, "Awake", null);
			return g;
		}

		internal override void Kill() {
			if (dead) return;
			base.Kill();
			Engine.scene.Remove(this);
			foreach (var c in components) c.dead = true;
			foreach (var child in Engine.scene.Where(g => g.transform.parent == transform).ToList()) child.Kill();
		}
	}

	public class Component : Object {
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject g) {
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			c.started = false;
			return c;
		}

		internal override void Kill() {
			base.Kill();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component {}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(string methodName) =>
			Engine.Step(this, (IEnumerator)GetType().GetMethod(methodName, Engine.Any).Invoke(this, null));
	}

	// Position and rotation compose through the parent; scale is kept but not composed.
	public class Transform : Component {
		Transform up;
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 localEulerAngles {
			get => localRotation.EulerAngles();
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 position {
			get => up ? up.position + up.rotation * localPosition : localPosition;
			set => localPosition = up ? new Quaternion(System.Numerics.Quaternion.Inverse(up.rotation.N)) * (value - up.position) : value;
		}

		public Quaternion rotation {
			get => up ? new Quaternion(up.rotation.N * localRotation.N) : localRotation;
			set => localRotation = up ? new Quaternion(System.Numerics.Quaternion.Inverse(up.rotation.N) * value.N) : value;
		}

		// Set, it keeps the world position and rotation, as Unity does.
		public Transform parent {
			get => up;
			set {
				var (p, r) = (position, rotation);
				up = value;
				position = p;
				rotation = r;
			}
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp) =>
			rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
	}

	public class Camera : Behaviour {
		/// <summary>
		/// Gives the camera on the first object that has one, unlike Unity, which looks only for an
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.scene.Select(g => g.camera).FirstOrDefault(c => c);
	}

	public class Collider : Component {}
	public class Collision {}
	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		/// <summary>
		/// Only records the clip, unlike Unity, which plays it from a temporary audio source placed
		/// at the position.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.played.Add(clip);
	}

	public struct AnimatorStateInfo {}

	public class Animator : Behaviour {
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) => floats[name] = value;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape = 27 }

	public class RequireComponent : System.Attribute {
		/// <summary>
		/// The type is ignored here, unlike Unity, where adding the component also adds the one it
		/// requires.
		/// </summary>
		public RequireComponent(System.Type type) {}
	}

	public class SerializeField : System.Attribute {}

	public static class Input {
		internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetButton(string buttonName) => held.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !before.Contains(buttonName);
		public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public static class Application {
		internal static string next;
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) => next = name;
		public static void Quit() => Engine.quitAsked = true;
	}

	public static class Screen {
		public static bool showCursor { get; set; } = true;
	}

	public static class RenderSettings {
		public static bool fog { get; set; }
	}

	// What the engine does between the scripts' messages, and the calls with which a host drives it.
	public static class Engine {
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<(MonoBehaviour owner, IEnumerator run, int frame, float time)> routines = new();
		static int frame;

		// Each clip played, and whether the game asked to quit.
		public static readonly List<AudioClip> played = new List<AudioClip>();
		public static bool quitAsked;

		// The buttons and keys (by KeyCode name) held from the next frame on; the others are let go.
		public static void Hold(params string[] names) => Input.held = new HashSet<string>(names);

		public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

		public static void Frame(float deltaTime) {
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var behaviours = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours.Where(b => b && !b.started)) {
				b.started = true;
				Send(b, "Start", null);
			}
			foreach (var b in behaviours) Send(b, "Update", null);
			foreach (var r in routines.Where(r => r.frame <= frame && r.time <= Time.time).ToList()) {
				routines.Remove(r);
				if (r.owner) Step(r.owner, r.run);
			}
			foreach (var b in behaviours) Send(b, "LateUpdate", null);
			foreach (var c in scene.Select(g => g.camera).Where(c => c).ToList()) {
				c.gameObject.SendMessage("OnPreRender");
				c.gameObject.SendMessage("OnPostRender");
			}
			doomed.ForEach(o => o.Kill());
			doomed.Clear();
			if (Application.next != null) {
				foreach (var g in scene.Where(g => !g.kept && !g.transform.parent).ToList()) g.Kill();
				Application.loadedLevelName = Application.next;
				Application.next = null;
			}
			Input.before = Input.held;
		}

		// Ends every object, kept ones too, and lets go of all input: a new game.
		public static void Reset() {
			scene.ToList().ForEach(g => g.Kill());
			routines.Clear();
			doomed.Clear();
			played.Clear();
			quitAsked = false;
			Input.held = Input.before = new HashSet<string>();
			Input.axes.Clear();
			Application.next = null;
			Application.loadedLevelName = "";
			Screen.showCursor = true;
			RenderSettings.fog = false;
		}

		internal static void Send(Component c, string message, object value) {
			var m = c && c is MonoBehaviour ? c.GetType().GetMethod(message, Any) : null;
			m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		// Runs a coroutine up to its next yield: WaitForSeconds resumes it that much game time later,
		// anything else on the next frame.
		internal static void Step(MonoBehaviour owner, IEnumerator run) {
			if (run.MoveNext())
				routines.Add((owner, run, frame + 1, run.Current is WaitForSeconds w ? Time.time + w.seconds : 0));
		}
	}
}
