/*
 * Tests a battle scene one frame at a time through Scenes. Battle builds it in a given play mode,
 * Duel supplies a blue and a red fighter, and the test controls are the createfighter buttons and
 * joystick drag messages. The assertions read the animator's "moving" integer, transforms, tags,
 * timings and which cameras and controls are active.
 */
using CnControls;
using UnityEngine;
using Xunit;
using static BattleTests;

public class FighterTests {
	[Fact]
	public void AFighterStandsUntilTheChaseThenRunsAtTheNearestEnemyAttacksAndCheers() {
		createfighter f = Battle("custom");
		var (blue, red) = Duel(f);
		// The later drop of red.hit to 0 is what lets blue reach state 4.
		blue.hit = red.hit = 9;
		Scenes.Frame();
		// Before buttonstart, a frame leaves blue idle at x = 0.
		Assert.Equal((0, 0f), (blue.an.GetInteger("moving"), blue.transform.position.x));
		f.buttonstart();
		Scenes.Frame();
		Assert.Equal(1, blue.an.GetInteger("moving"));
		// After one frame from the start, blue has moved toward positive x and faces that way.
		Assert.True(blue.transform.position.x > 0 && (blue.transform.rotation * Vector3.forward).x > 0);
		// Bounded to 200 frames, so a fighter that never closes the gap fails here and not with a
		// hang.
		Scenes.Until(() => Vector3.Distance(blue.transform.position, red.transform.position) < 15, 200);
		Scenes.Frame();
		// An attack may show as either 2 or 3 in "moving".
		Assert.InRange(blue.an.GetInteger("moving"), 2, 3);
		red.hit = 0;
		Scenes.Frame();
		Scenes.Frame();
		// Two frames after the enemy's hits reach zero, blue is expected in state 4.
		Assert.Equal(4, blue.an.GetInteger("moving"));
	}

	// A killzon trigger dropped onto the fighter, and the frame that it enters.
	static void KillZone(GameObject fighter) {
		GameObject zone = new GameObject("zone") { tag = "killzon" };
		Collider trigger = zone.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.size = new Vector3(4, 4, 4);
		zone.transform.position = fighter.transform.position;
		Scenes.Frame();
	}

	[Fact]
	public void AWeaponTakesOneHitAndAKillZoneKillsAtOnce() {
		createfighter f = Battle("custom");
		var (blue, red) = Duel(f);
		blue.hit = 2;
		f.buttonstart();
		Scenes.Until(() => red.tag == "dead", 200);
		float died = Time.time;
		Assert.True(red.an.GetBool("die"));
		Scenes.Until(() => !red.gameObject, 400);
		// Red is removed 5 seconds after dying, and the kill cost blue exactly one hit, from 2 to
		// 1.
		Assert.Equal((5f, 1), (Time.time - died, blue.hit));
		KillZone(blue.gameObject);
		died = Time.time;
		Assert.Equal(("dead", true), (blue.tag, blue.an.GetBool("die")));
		Scenes.Until(() => !blue.gameObject, 100);
		// A kill-zone death removes the fighter after only 1 second.
		Assert.Equal(1f, Time.time - died);
	}

	[Fact]
	public void TheOwnFighterTakesTheViewAndFollowsTheJoystickAndTheAttackButtons() {
		createfighter f = Battle("custom");
		f.buttonself();
		Scenes.Click(400, 240);
		f.buttonstart();
		GameObject me = GameObject.Find("Me(Clone)");
		// The fighter's own Camera2 takes over while the free camera cam2 is off.
		Assert.True(me.transform.FindChild("Camera2").GetComponent<Camera>().enabled && !f.cam2.enabled);
		Assert.True(f.Joystick.activeSelf && f.buttonattack1.activeSelf && f.buttonattack2.activeSelf && !f.Joystick1.activeSelf);
		Scenes.Frame();
		// A drag to (150, 150) is expected to turn and move the fighter toward positive x and z.
		Input.mousePosition = new Vector3(150, 150, 0);
		f.Joystick.SendMessage("OnDrag");
		Scenes.Frame();
		Vector3 forward = me.transform.rotation * Vector3.forward;
		Assert.True(me.transform.position.z > 0 && forward.x > 0 && forward.z > 0);
		f.Joystick.SendMessage("OnEndDrag");
		Animator animator = me.GetComponent<Animator>();
		f.attck1();
		Assert.Equal(2, animator.GetInteger("moving"));
		f.attack2();
		float attacked = Time.time;
		Assert.Equal(3, animator.GetInteger("moving"));
		Scenes.Until(() => animator.GetInteger("moving") == 0, 100);
		// An attack holds "moving" for 1 second before it returns to 0.
		Assert.Equal(1f, Time.time - attacked);
		KillZone(me);
		// After death the controls switch back to the free camera and the second joystick.
		Assert.True(f.cam2.enabled && f.Joystick1.activeSelf && !f.buttonattack1.activeSelf && !f.buttonattack2.activeSelf);
	}

	[Fact]
	public void TheJoysticksDriveTheirOwnAxesAndTheFreeCameraWhileNoFighterHasTheView() {
		createfighter f = Battle("Level");
		Scenes.Until(() => f.Joystick.activeSelf, 40);
		Scenes.Frame();
		Vector3 start = f.cam2.transform.position;
		Input.mousePosition = new Vector3(125, 200, 0);
		f.Joystick.SendMessage("OnDrag");
		Input.mousePosition = new Vector3(0, 75, 0);
		f.Joystick1.SendMessage("OnDrag");
		// The drag at (125, 200) gives Horizontal 0.5 and Vertical 1, and the second joystick's
		// drag at (0, 75) gives Ver -0.5.
		Assert.Equal((0.5f, 1f, -0.5f), (CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical"), CnInputManager.GetAxis("Ver")));
		Scenes.Frame();
		Vector3 moved = f.cam2.transform.position - start;
		// With those axes, one frame moves cam2 by (3, -1.5, -1.5).
		Assert.Equal((3f, -1.5f, -1.5f), (moved.x, moved.y, moved.z));
		f.camfighter = true;
		Scenes.Frame();
		// With camfighter set, the free camera stays put even though the axes are still held.
		Assert.Equal(start + moved, f.cam2.transform.position);
		f.Joystick.SendMessage("OnEndDrag");
		Assert.Equal((0f, 0f), (CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical")));
		// CnInputManager is expected to read axes that no joystick drives from Input.
		Input.axes["Mouse X"] = 0.25f;
		Assert.Equal(0.25f, CnInputManager.GetAxis("Mouse X"));
	}
}
