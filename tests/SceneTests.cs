/*
 * Drives the smaller scene scripts one at a time. Each test adds the script to a bare object, sets
 * axes, buttons or messages by hand, and steps frames. Then it reads transforms, the loaded level
 * or engine flags.
 */
using UnityEngine;
using Xunit;

public class SceneTests : Host {
	static string Level => Application.loadedLevelName;

	/// <summary>
	/// Five seconds at full tilt takes the arm into its clamps. One way it ends at x 20 and z 340;
	/// the other way it ends at z 360 and at the x limit given for that arm.
	/// </summary>
	static void Arm<T>(float lowestX) where T : MonoBehaviour, new() {
		var arm = Add<T>("arm").transform;
		Engine.SetAxis("Horizontal", -1);
		Engine.SetAxis("Vertical", 1);
		Run(5);
		Turned(arm, 20, 340);
		Engine.SetAxis("Horizontal", 1);
		Engine.SetAxis("Vertical", -1);
		Run(5);
		Turned(arm, lowestX, 360);
	}

	/// <summary>
	/// Comparing where two axes point, rather than the quaternions, ignores the sign a quaternion
	/// can flip and the wrap of 360 to 0.
	/// </summary>
	static void Turned(Transform arm, float x, float z) {
		var expected = Quaternion.Euler(x, 0, z);
		Near(expected * Vector3.up, arm.localRotation * Vector3.up);
		Near(expected * Vector3.back, arm.localRotation * Vector3.back);
	}

	[Fact]
	public void TheArmTurnsWithTheAxesWithinItsClamps() => Arm<ArmControl>(-10);

	[Fact]
	public void TheLeftArmReachesFurtherDown() => Arm<ArmControlL>(-60);

	/// <summary>
	/// The frame of 0.1 s before the touch lets the script start before it gets the collision.
	/// </summary>
	static FaceTouch TouchedFace() {
		var face = Add<FaceTouch>("face");
		(face.lipup, face.lipdown, face.lipmouth, face.time) = (new GameObject("up"), new GameObject("down"), new GameObject("mouth"), 1);
		Engine.Frame(0.1f);
		face.gameObject.SendMessage("OnCollisionEnter", new Collision());
		return face;
	}

	static void Frames(int count) {
		for (; count > 0; count--) Engine.Frame(0.1f);
	}

	[Fact]
	public void AHeldTouchOpensTheMouthThenPinsTheRightHandInHandscene() {
		Application.LoadLevel("handscene");
		Engine.Frame(0.02f);
		var face = TouchedFace();
		Frames(5);
		Assert.Equal(2, face.lipmouth.transform.localScale.y, 3);
		Near(new Vector3(0, 0, 1), face.lipup.transform.localPosition);
		Near(new Vector3(0, 0, -1), face.lipdown.transform.localPosition);
		Frames(6);
		Assert.Equal("RightHandPin", Level);
	}

	[Fact]
	public void ABrokenTouchClosesAndStartsOverAndElsewhereTheLeftHandIsPinned() {
		var face = TouchedFace();
		Frames(8);
		face.gameObject.SendMessage("OnCollisionExit", new Collision());
		Frames(1);
		Assert.Equal(1, face.lipmouth.transform.localScale.y, 3);
		face.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Frames(8);
		Assert.Equal("", Level);
		Frames(3);
		Assert.Equal("LeftHandPin", Level);
	}

	/// <summary>
	/// Run rounds to frames of 0.02 s, so for after = 2 it runs 95 frames, then 10 more. The load
	/// must come between 1.9 s and 2.1 s.
	/// </summary>
	static void Loads(string level, float after) {
		Run(after - 0.1f);
		Assert.NotEqual(level, Level);
		Run(0.2f);
		Assert.Equal(level, Level);
	}

	[Fact]
	public void TimedScenesLoadTheNextAfterTheirLength() {
		Add<ShoulderScene>("shoulder");
		Loads("BedRoomScene", 2);
		Add<BedroomScene>("bedroom").scenelength = 1;
		Loads("handscene", 1);
		Add<WaitThenNext>("wait").nextscene = "street";
		Loads("street", 3);
	}

	[Fact]
	public void TriggersLoadTheirScenesAndMeetPersonOnlyForFps() {
		var meet = new GameObject("meet");
		meet.AddComponent<MeetPerson>();
		meet.SendMessage("OnTriggerEnter", Add<Collider>("walker"));
		Engine.Frame(0.02f);
		Assert.Equal("", Level);
		meet.SendMessage("OnTriggerEnter", Add<Collider>("fps"));
		Engine.Frame(0.02f);
		Assert.Equal("ShoulderContact", Level);
		Add<StoreRoomTrigger>("store").gameObject.SendMessage("OnTriggerEnter", Add<Collider>("crate"));
		Engine.Frame(0.02f);
		Assert.Equal("Container2", Level);
	}

	[Fact]
	public void BillboardsTurnWithTheCameraAndLookAtFacesItsTarget() {
		var camera = Add<Camera>("camera").transform;
		camera.rotation = Quaternion.Euler(30, 90, 20);
		var board = Add<Billboard>("board").transform;
		var look = Add<LookAt>("look");
		look.target = new GameObject("target").transform;
		look.target.position = new Vector3(3, 0, 4);
		Engine.Frame(0.02f);
		Near(camera.rotation * Vector3.back, board.rotation * Vector3.forward);
		Near(camera.rotation * Vector3.up, board.rotation * Vector3.up);
		// The target at 3,0,4 is 5 away from the origin, so facing it gives the forward vector
		// 3/5, 0, 4/5.
		Near(new Vector3(0.6f, 0, 0.8f), look.transform.rotation * Vector3.forward);
	}

	/// <summary>
	/// Records the fog setting as it stands while its camera prepares to render.
	/// </summary>
	class FogProbe : MonoBehaviour {
		public bool seen;
		void OnPreRender() => seen = RenderSettings.fog;
	}

	[Fact]
	public void CameraFogHoldsOnlyWhileItsCameraRenders() {
		var camera = Add<Camera>("camera").gameObject;
		camera.AddComponent<CameraFog>();
		var probe = camera.AddComponent<FogProbe>();
		Engine.Frame(0.02f);
		Assert.True(probe.seen);
		Assert.False(RenderSettings.fog);
	}

	[Fact]
	public void AKeptObjectSurvivesLoadsOnceByNameAndEscapeQuits() {
		// The kept names are held in a static list, which would outlast the engine's reset and
		// block this test's first object.
		DontDestroy.itms.Clear();
		var kept = Add<DontDestroy>("music");
		var other = new GameObject("other");
		// A second kept object with a name already kept is destroyed, and a destroyed component
		// tests false.
		Assert.False(Add<DontDestroy>("music"));
		Application.LoadLevel("next");
		Engine.Frame(0.02f);
		Assert.True(kept && !other);
		Engine.Hold("Escape");
		Engine.Frame(0.02f);
		Assert.True(Engine.quitAsked);
	}

	[Fact]
	public void TheWalkerWrapsOnlyWithAnAnimator() {
		var walker = Add<Animator>("walker").transform;
		walker.gameObject.AddComponent<InputWalk>();
		var still = Add<InputWalk>("still").transform;
		// Starting from -27,0,26 with an Animator, the walker lands at 5,0,-5; from 6,0,-6 it
		// lands at -26,0,25. The object without one stays put.
		walker.position = still.position = new Vector3(-27, 0, 26);
		Engine.Frame(0.02f);
		Near(new Vector3(5, 0, -5), walker.position);
		Near(new Vector3(-27, 0, 26), still.position);
		walker.position = new Vector3(6, 0, -6);
		Engine.Frame(0.02f);
		Near(new Vector3(-26, 0, 25), walker.position);
	}
}
