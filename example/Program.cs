/*
 * Runs the game with no scene file: frames run until the splash switches the level to "Home", then
 * the engine is cleared and the game scene is built. A scripted session follows: jump, landing,
 * shuriken pickup, throw, sword, coin, then enemy contacts until death. After each step it prints
 * the player's health, the health bar's offset, the HUD texts and the saved coin total.
 */
using System;
using UnityEngine;

Scenes.Splash();
while (Application.loadedLevelName != "Home")
	Engine.Frame(1 / 60f);
Console.WriteLine("splash: \"Home\" loaded after " + Time.time.ToString("0.00") + " s");

// "Home" stands for the game's scene: the host empties the splash and builds the game.
Engine.Clear();
GameObject player = Scenes.Game().gameObject;

// Each step is followed by half a second (30 frames), so the HUD's Update has copied the counts
// into its texts before they are printed.
void Show(string step) {
	Scenes.Run(0.5f);
	InGameUI hud = InGameUI.staticInstance;
	Console.WriteLine(step + ": health " + PlayerController.playerHealthCount
		+ " (bar " + hud.healthBar.renderer.material.GetFloat("_OffSetX") + "), score " + hud.scoreTxt.text
		+ ", coins " + hud.coinsTxt.text + ", kills " + hud.killsTxt.text
		+ ", saved total " + GameObject.Find("totalCoins").GetComponent<TextMesh>().text);
}

Show("start");
Engine.Press(KeyCode.Space);
Show("jump with Space");
Scenes.Collide(player, GameObject.Find("groundCollider"));
Show("landed");
Scenes.Touch(player, GameObject.Find("ShurikenPickUp"));
Show("shuriken picked up");
Engine.Press(KeyCode.B);
// Gives the throw up to 30 frames (half a second) to create the shuriken copy that the enemy is
// then touched with.
for (int i = 0; i < 30 && GameObject.Find("shuriken(Clone)") == null; i++)
	Engine.Frame(1 / 60f);
Scenes.Touch(GameObject.Find("Enemy"), GameObject.Find("shuriken(Clone)"));
Show("shuriken thrown with B hits the enemy");
Engine.Click("Sword");
Show("Sword button");
Scenes.Touch(player, GameObject.Find("Coin"));
Show("coin");
// Find returns the first active Enemy still present, so each enemy that is removed makes the next
// one the target.
while (PlayerController.presentPlayerState != PlayerController.playerStates.dead) {
	GameObject enemy = GameObject.Find("Enemy");
	Scenes.Touch(player, enemy);
	Scenes.Touch(enemy, player);
	Show("enemy contact");
}
Scenes.Run(5);
Console.WriteLine("5 s later the player is " + (GameObject.Find("Player") == null ? "removed" : "still there"));
