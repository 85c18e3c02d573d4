// The start: plays the menu, a Level round and a Custom round, printing a line a step.
using System;
using UnityEngine;

Scenes.Reset();
// Builds the menu scene, level 0, with its ad manager, and runs one frame of it before the banner
// name is read.
Scenes.Frame();
Console.WriteLine("menu: banner " + admob.Admob.Instance().bannerName + " shown");
Press("startbutton");
Press("LevelModbutton");
createfighter battle = Battle();
GameObject image = GameObject.Find("fighter image");
Scenes.Drag(image, battle.itmespos.transform.GetChild(0).gameObject);
Scenes.Drag(image, battle.itmespos.transform.GetChild(1).gameObject);
Console.WriteLine("slots: " + battle.itmesdroped + " images dropped");
battle.createposition();
battle.buttonstart();
Fight(battle);
battle.buttonnext();
// The returned script is dropped: this call only waits for level 2 and prints the counts for the
// next round.
Battle();
battle.home();
Press("costumbutton");
battle = Battle();
battle.buttonblue();
Scenes.Click(300, 200);
Scenes.Click(400, 300);
battle.buttonred();
Scenes.Click(500, 240);
battle.buttonstart();
Console.WriteLine("custom: " + Count("blue") + " blues and " + Count("red") + " red placed");
Fight(battle);
battle.home();
Press("Exittbutton");
Console.WriteLine("exit: quit " + Application.quit);

// A button of the menu, as the UI calls it.
static void Press(string button) {
	// This frame builds any scene loaded since the last frame, so Menu exists for Find after home
	// or a level change.
	Scenes.Frame();
	GameObject.Find("Menu").SendMessage(button);
	Console.WriteLine(button + ": scene " + Application.loadedLevel + ", playMode " + PlayerPrefs.GetString("playMode") + ", " + admob.Admob.Instance().interstitialsShown + " interstitials shown");
}

static createfighter Battle() {
	Scenes.Until(() => Application.loadedLevel == 2, 100);
	// The extra frame after the wait lets the new scene's scripts run Start before the counts and
	// PlayerPrefs are read.
	Scenes.Frame();
	Console.WriteLine("battle: " + Count("red") + " reds, levelindex " + PlayerPrefs.GetFloat("levelindex") + ", LevelN " + PlayerPrefs.GetFloat("LevelN"));
	return Camera.main.GetComponent<createfighter>();
}

static void Fight(createfighter battle) {
	// 64 × 120 frames of 1/64 s each cap the wait at 120 s of game time.
	Scenes.Until(() => battle.panel3.activeSelf, 64 * 120);
	Console.WriteLine("round over at " + Time.time + " s: " + battle.msgwinLos.text + " " + battle.levelmsg.text);
}

static int Count(string tag) {
	// Only live objects count, so the inactive prefabs tagged blue and red are left out.
	return GameObject.FindGameObjectsWithTag(tag).Length;
}
