// The engine's part: builds each scene in code, wired as the inspector would, runs frames, and
// passes on clicks and drags.
using System;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// The level whose objects were last built; -1 matches no level, so the first Build after Reset
	/// always builds.
	/// </summary>
	static int built = -1;

	public static void Reset() {
		Engine.Reset();
		built = -1;
	}

	// One frame, with the scene that Application.loadedLevel names built before and after it.
	public static void Frame() {
		// Building before the frame covers a level loaded from outside, such as
		// Application.LoadLevel in the tests. Building after covers one loaded by a script during
		// the frame, so the host finds it at once.
		Build();
		Engine.Frame();
		Build();
	}

	// Runs frames until done says so, the scripts quit or max frames have run.
	public static void Until(Func<bool> done, int max) {
		// done is checked before each frame, so a condition that is already true runs no frame at
		// all.
		for (int i = 0; i < max && !done() && !Application.quit; i++)
			Frame();
	}

	// A left click at that pixel, seen by the next frame.
	public static void Click(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		// The press is latched at the start of the frame run here, so only that frame's scripts
		// see GetMouseButtonDown(0).
		Input.PressMouse();
		Frame();
	}

	// A drag as the event system passes it on: begin, move onto the target, drop there, end.
	public static void Drag(GameObject item, GameObject target) {
		item.SendMessage("OnBeginDrag");
		Input.mousePosition = target.transform.position;
		item.SendMessage("OnDrag");
		target.SendMessage("OnDrop");
		item.SendMessage("OnEndDrag");
	}

	static void Build() {
		// Only a change of level number triggers building; a level loaded again under the same
		// number is not rebuilt.
		if (Application.loadedLevel == built)
			return;
		built = Application.loadedLevel;
		// Level 0 adds the ad manager besides the menu; 1 gives the menu alone, 2 the battle, 3
		// the loading screen, and any other number nothing.
		if (built == 0) {
			AdManager ads = New("AdManager").AddComponent<AdManager>();
			ads.bannerid = "banner-id";
			ads.intersialid = "interstitial-id";
			Menu();
		} else if (built == 1)
			Menu();
		else if (built == 3)
			New("Loading").AddComponent<loading>();
		else if (built == 2)
			Battle();
	}

	static void Menu() {
		gestionbutton menu = New("Menu").AddComponent<gestionbutton>();
		menu.buttonsmalsize = New("small buttons", menu.gameObject);
		menu.buttonsmalsize.SetActive(false);
		menu.buttongrandsize = New("big buttons", menu.gameObject);
	}

	static void Battle() {
		GameObject main = New("Main Camera");
		main.tag = "MainCamera";
		main.transform.position = new Vector3(0, 50, 0);
		// Pitched 90° about x, the camera looks straight down from height 50, with screen up along
		// +z; this is what turns clicks into ground positions.
		main.transform.rotation = Quaternion.Euler(90, 0, 0);
		main.AddComponent<Camera>();
		main.AddComponent<AudioSource>();
		createfighter f = main.AddComponent<createfighter>();
		GameObject prefabs = New("prefabs");
		// The inactive parent keeps the three fighter prefabs out of play: they get no Start or
		// Update and match no Find or tag. Copies made by Instantiate are roots with the prefab's
		// own active flag, so they are live.
		prefabs.SetActive(false);
		f.blue = Fighter("blue", "red", prefabs);
		f.red = Fighter("red", "blue", prefabs);
		f.selfcontrole = Fighter("blue", "red", prefabs);
		f.selfcontrole.GetComponent<controle>().selfcontrole = false;
		New("Camera2", f.selfcontrole).AddComponent<Camera>().enabled = false;
		f.Joystick = Stick("Joystick", 100, "Vertical", ControlMovementDirection.Both);
		f.Joystick1 = Stick("Joystick1", 700, "Ver", ControlMovementDirection.Vertical);
		f.buttonattack1 = New("attack1");
		f.buttonattack2 = New("attack2");
		f.itmespos = Slots("itmespos");
		f.itmespos2 = Slots("itmespos2");
		f.itmespos3 = Slots("itmespos3");
		f.spawposition = Points("spawposition", 3, -20);
		f.panel = New("panel");
		f.panel2 = New("panel2");
		f.panel3 = New("panel3");
		f.panel3.SetActive(false);
		f.panel4 = New("panel4");
		f.panel5 = New("panel5");
		f.grandsiseMenu = New("grandsiseMenu");
		f.grandsizmenu2 = New("grandsizmenu2");
		f.spawnPoints = Points("spawnPoints", 8, 20);
		f.msgwinLos = New("msgwinLos").AddComponent<Text>();
		f.levelmsg = New("levelmsg").AddComponent<Text>();
		GameObject view = New("cam2");
		f.cam2 = view.AddComponent<Camera>();
		f.cam2.enabled = false;
		view.AddComponent<cameraControle>();
		f.poscamerastar = New("poscamerastar").transform;
		f.poscamerastar.position = new Vector3(-30, 30, 0);
		f.t = new[] { new AudioClip { name = "next" }, new AudioClip { name = "start" } };
		f.holderme = New("holderme");
		f.meimage = Picture("meimage", f.holderme, "herodraged").GetComponent<Image>();
		Picture("fighter image", null, "Untagged");
		New("trash").AddComponent<delete>();
		GameObject ground = New("ground");
		ground.tag = "plan";
		// Clicks reach the ground through this box, 60 by 60 centred on the origin, with its top
		// at y 0.5; a ray past x or z ±30 finds no ground.
		ground.AddComponent<Collider>().size = new Vector3(60, 1, 60);
	}

	// A fighter prefab, with a weapon trigger reaching 16 units in front of it.
	static GameObject Fighter(string team, string enemy, GameObject prefabs) {
		GameObject fighter = New(team, prefabs);
		fighter.tag = team;
		controle c = fighter.AddComponent<controle>();
		c.tagen = enemy;
		c.movespeed = 10;
		c.rotationdamping = 4;
		c.hit = 1;
		fighter.AddComponent<Animator>();
		fighter.AddComponent<Rigidbody>();
		fighter.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		GameObject weapon = New("weapon", fighter);
		// Set while the parent sits at the origin, so the local offset is also (0, 0, 4). The box
		// then spans x from -12 to 12, so a foe 24 units to the side is out of reach, since 48 >=
		// 24 + 1.
		weapon.transform.position = new Vector3(0, 0, 4);
		Collider reach = weapon.AddComponent<Collider>();
		reach.isTrigger = true;
		reach.size = new Vector3(24, 2, 24);
		weapon.AddComponent<attackmanage>().tagn = enemy;
		return fighter;
	}

	static GameObject Stick(string name, float x, string vertical, ControlMovementDirection axes) {
		GameObject stick = New(name);
		stick.transform.position = new Vector3(x, 100, 0);
		Joystick j = stick.AddComponent<Joystick>();
		j.VerticalAxisName = vertical;
		j.JoystickMoveAxis = axes;
		return stick;
	}

	static GameObject Slots(string name) {
		GameObject row = New(name);
		for (int i = 0; i < 3; i++) {
			GameObject slot = New("slot" + i, row);
			slot.transform.position = new Vector3(300 + 100 * i, 400, 0);
			slot.AddComponent<droping>();
		}
		return row;
	}

	static GameObject Points(string name, int count, float z) {
		GameObject points = New(name);
		for (int i = 0; i < count; i++)
			New("point" + i, points).transform.position = new Vector3(8 * i - 4 * count, 2.457f, z);
		return points;
	}

	static GameObject Picture(string name, GameObject parent, string tag) {
		GameObject picture = New(name, parent);
		picture.tag = tag;
		picture.AddComponent<Image>();
		picture.AddComponent<CanvasGroup>();
		picture.AddComponent<dragdrop>();
		return picture;
	}

	static GameObject New(string name, GameObject parent = null) {
		GameObject o = new GameObject(name);
		// A null or destroyed parent counts as false, so the object stays at the root. The parent
		// setter keeps the new object's world position, the origin.
		if (parent)
			o.transform.parent = parent.transform;
		return o;
	}
}
