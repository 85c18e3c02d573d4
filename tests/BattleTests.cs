/*
 * Drives the battle scene as a player would, through Scenes clicks, drags and frames. It checks
 * the win and lose texts, the level counters in PlayerPrefs, the team counts and what the team
 * slots hold. Battle gives each test a fresh engine with the battle scene started in the chosen
 * play mode. Duel, Kill and Round build on it as the steps the tests chain.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests {
	// The battle scene in that play mode, after the menu has started the ads, with its fighters
	// started.
	public static createfighter Battle(string mode) {
		Scenes.Reset();
		Scenes.Frame();
		// Reset cleared PlayerPrefs, so playMode is set after it and before the load, before the
		// scene's scripts start.
		PlayerPrefs.SetString("playMode", mode);
		Application.LoadLevel(2);
		Scenes.Frame();
		// The first frame builds level 2 and runs its Start calls. The second runs Start on
		// objects those calls created, since a frame only starts scripts that were live when it
		// began.
		Scenes.Frame();
		return Camera.main.GetComponent<createfighter>();
	}

	internal static GameObject[] Team(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	// A blue fighter placed at the centre of the ground and a red one 24 units to its right.
	internal static (controle, controle) Duel(createfighter f) {
		f.buttonblue();
		Scenes.Click(400, 240);
		f.buttonred();
		// At pixel 600 the ray leans about 0.48 sideways per unit down, so after falling 49.5
		// units to the ground top it lands at x ≈ 23.8.
		Scenes.Click(600, 240);
		return (Team("blue")[0].GetComponent<controle>(), Team("red")[0].GetComponent<controle>());
	}

	static void Kill(string tag) {
		foreach (GameObject fighter in Team(tag))
			fighter.GetComponent<controle>().hit = 0;
		Scenes.Frame();
		Scenes.Frame();
	}

	// A fighter image in the first slot, its blue fighter placed, the fight started and one team
	// killed.
	static void Round(createfighter f, string loser) {
		Scenes.Drag(GameObject.Find("fighter image"), f.itmespos.transform.GetChild(0).gameObject);
		f.createposition();
		f.buttonstart();
		Kill(loser);
	}

	[Fact]
	public void LevelModeRaisesTheLevelOnAWinOnlyAndAddsARedEveryThirdLevel() {
		createfighter f = Battle("Level");
		Assert.Equal(6, Team("red").Length);
		Round(f, "red");
		Assert.Equal(("You Win", "Level 1 Passed"), (f.msgwinLos.text, f.levelmsg.text));
		f.buttonnext();
		Scenes.Frame();
		Assert.Equal((1f, 6), (PlayerPrefs.GetFloat("LevelN"), Team("red").Length));
		PlayerPrefs.SetFloat("LevelN", 2);
		Round(f, "red");
		f.buttonnext();
		Scenes.Frame();
		// From LevelN 2 a win reaches 3, and a seventh red appears.
		Assert.Equal((3f, 7), (PlayerPrefs.GetFloat("LevelN"), Team("red").Length));
		Round(f, "blue");
		Assert.Equal("You Lose", f.msgwinLos.text);
		f.buttonnext();
		Scenes.Frame();
		// A loss leaves LevelN at 3 and the reds at 7.
		Assert.Equal((3f, 7, 6f), (PlayerPrefs.GetFloat("LevelN"), Team("red").Length, PlayerPrefs.GetFloat("levelindex")));
		Round(f, "red");
		f.buttonnext();
		Assert.Equal(7f, PlayerPrefs.GetFloat("levelindex"));
	}

	[Fact]
	public void TeamSlotsTakeCopiesOfTheImagesAndPlaceTheirFighters() {
		createfighter f = Battle("Level");
		GameObject image = GameObject.Find("fighter image"), me = GameObject.Find("meimage");
		Transform slots = f.itmespos.transform;
		GameObject Slot(int i) { return slots.GetChild(i).gameObject; }
		Vector3 home = image.transform.position;
		Scenes.Drag(image, Slot(0));
		GameObject copy = slots.GetChild(0).GetChild(0).gameObject;
		Assert.Equal(("droped", 1, home), (copy.tag, f.itmesdroped, image.transform.position));
		// Dropping onto a filled slot replaces its copy: the old one goes at the end of the frame
		// and the count stays 1.
		Scenes.Drag(image, Slot(0));
		Scenes.Frame();
		Assert.False(copy);
		Assert.Equal((1, 1), (slots.GetChild(0).childCount, f.itmesdroped));
		GameObject moved = slots.GetChild(0).GetChild(0).gameObject;
		Scenes.Drag(moved, Slot(1));
		Assert.Equal(Slot(1).transform.position, moved.transform.position);
		Scenes.Drag(image, Slot(0));
		Scenes.Drag(slots.GetChild(1).GetChild(0).gameObject, Slot(0));
		// Moving the slot-1 copy onto the filled slot 0 is refused, so both slots keep their copy
		// and the count is 2.
		Assert.Equal((1, 1, 2), (slots.GetChild(0).childCount, slots.GetChild(1).childCount, f.itmesdroped));
		Scenes.Drag(slots.GetChild(1).GetChild(0).gameObject, GameObject.Find("trash"));
		Scenes.Frame();
		Assert.Equal((0, 1), (slots.GetChild(1).childCount, f.itmesdroped));
		// At this count a drop is refused, so slot 1 stays empty.
		f.itmesdroped = 7;
		Scenes.Drag(image, Slot(1));
		Assert.Equal(0, slots.GetChild(1).childCount);
		Scenes.Drag(me, Slot(2));
		f.createposition();
		Scenes.Frame();
		Assert.Equal(f.spawposition.transform.GetChild(0).position, Team("blue")[0].transform.position);
		// A copy in slot i spawns at spawposition child i.
		Assert.Equal(f.spawposition.transform.GetChild(2).position, GameObject.Find("Me(Clone)").transform.position);
		f.buttonnext();
		Scenes.Frame();
		Assert.Equal((0, 0, 1), (slots.GetChild(0).childCount, slots.GetChild(2).childCount, f.holderme.transform.childCount));
		Slot(2).tag = "herodraged";
		f.itmesdroped = 0;
		Scenes.Drag(image, Slot(2));
		Assert.Equal("herodraged", slots.GetChild(2).GetChild(0).tag);
	}

	[Fact]
	public void CustomModePlacesFightersOnTheGroundAndNamesTheWinner() {
		createfighter f = Battle("custom");
		Duel(f);
		// At pixel 799 the ray leans about 0.96 per unit and lands near x 47.5, past the ground's
		// 30-unit half-width, so no third fighter appears.
		Scenes.Click(799, 240);
		Assert.Single(Team("red"));
		Vector3 placed = Team("blue").Single().transform.position;
		Assert.Equal((0, 2.457f, 0), (Mathf.RoundToInt(placed.x), placed.y, Mathf.RoundToInt(placed.z)));
		f.buttonstart();
		Kill("red");
		Assert.Equal("Blue Win", f.msgwinLos.text);
		f.buttonnext();
		Scenes.Frame();
		Assert.Empty(Team("blue").Concat(Team("red")).Concat(Team("dead")));
		Assert.True(f.panel.activeSelf && !f.panel3.activeSelf);
		Duel(f);
		f.buttonstart();
		Kill("blue");
		Assert.Equal("Red Win", f.msgwinLos.text);
		f.home();
		Assert.Equal(0, Application.loadedLevel);
	}
}
