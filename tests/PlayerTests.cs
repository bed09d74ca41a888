/*
 * Checks the player controller and HUD in the example's game scene. Each test starts from
 * Host.Game, presses keys or queues button clicks, runs frames, and delivers contacts with
 * Scenes.Touch and Scenes.Collide. It then reads the player's static state and health, its
 * material's texture name, velocity and volume, the HUD fields, the bar's _OffSetX, PlayerPrefs
 * and the printed sound and Vibrate lines. A key press lasts only the next frame, so each press is
 * followed by frames.
 */
using UnityEngine;
using Xunit;
using States = PlayerController.playerStates;

public class PlayerTests {
	/// <summary>
	/// The expected values work out to 0.0082 per health point: 98 gives 0.8036, 70 gives 0.574 and
	/// 50 gives 0.41.
	/// </summary>
	static float Bar() {
		return InGameUI.staticInstance.healthBar.renderer.material.GetFloat("_OffSetX");
	}

	// Run and jump
	[Fact]
	public void JumpCostsHealthMutesTheRunAndLandsOnTheGround() {
		PlayerController player = Host.Game();
		Assert.StartsWith("run", player.playerMaterial.mainTexture.name);
		Engine.Press(KeyCode.Space);
		Engine.Frame(1 / 60f);
		Assert.Equal(States.jump, PlayerController.presentPlayerState);
		Assert.StartsWith("jump", player.playerMaterial.mainTexture.name);
		// The jump takes the vertical velocity from rest to 500, mutes the run sound and costs 2
		// health, leaving 98.
		Assert.Equal(500, player.rigidbody.velocity.y);
		Assert.Equal(0, player.audio.volume);
		Assert.True(Host.Played("singleJump"));
		Assert.Equal(98, PlayerController.playerHealthCount);
		Assert.Equal(0.8036f, Bar(), 4);

		// A second Space while in the air adds no velocity and costs no health.
		Engine.Press(KeyCode.Space);
		Engine.Frame(1 / 60f);
		Assert.Equal(500, player.rigidbody.velocity.y);
		Assert.Equal(98, PlayerController.playerHealthCount);

		// A collision with an object named groundCollider (2) lands the player, restoring the run,
		// the jump and full volume.
		Scenes.Collide(player.gameObject, Scenes.Thing("groundCollider (2)"));
		Assert.Equal(States.run, PlayerController.presentPlayerState);
		Assert.True(player.canJump);
		Assert.Equal(1, player.audio.volume);
	}

	[Fact]
	public void TheJumpButtonJumpsAndOnlyGroundLands() {
		PlayerController player = Host.Game();
		Engine.Click("Jump");
		// OnGUI runs after Update in each Engine.Frame, so the click sets isJump in the first
		// frame and the player can act on it only in the second.
		Scenes.Run(2 / 60f);
		Assert.Equal(States.jump, PlayerController.presentPlayerState);
		// A wall collision does not land the player.
		Scenes.Collide(player.gameObject, Scenes.Thing("wall"));
		Assert.Equal(States.jump, PlayerController.presentPlayerState);
		Assert.False(player.canJump);
	}

	[Fact]
	public void ThePlayerStandsStillWhileTimeScaleIsBelowOne() {
		PlayerController player = Host.Game();
		// With TimeScale at 0.5, the Space press is ignored and the shown texture stays the same
		// over 30 frames.
		GameObject.Find("GameController").GetComponent<GameController>().TimeScale = 0.5f;
		Texture shown = player.playerMaterial.mainTexture;
		Engine.Press(KeyCode.Space);
		Scenes.Run(0.5f);
		Assert.Equal(States.run, PlayerController.presentPlayerState);
		Assert.Same(shown, player.playerMaterial.mainTexture);
	}

	// Attacks
	[Fact]
	public void TheSwordHitAppearsUnseenAheadAndGoesATenthOfASecondLater() {
		PlayerController player = Host.Game();
		Scenes.Run(0.3f);
		player.shootingTarget.position = new Vector3(5, 1, 0);
		Engine.Click("Sword");
		GameObject hit = null;
		// Allows up to 30 frames (0.5 s) for the sword's hit object, a shuriken copy, to appear.
		for (int i = 0; i < 30 && hit == null; i++) {
			Engine.Frame(1 / 60f);
			hit = GameObject.Find("shuriken(Clone)");
		}
		Assert.StartsWith("attack", player.playerMaterial.mainTexture.name);
		// The hit is placed at x 105 with the target at x 5, and its renderer is off.
		Assert.Equal(105, hit.transform.position.x);
		Assert.False(hit.renderer.enabled);
		Assert.True(Host.Played("attack1"));
		Scenes.Run(0.3f);
		// The hit is gone 0.3 s later and the player is running again.
		Assert.Null(GameObject.Find("shuriken(Clone)"));
		Assert.Equal(States.run, PlayerController.presentPlayerState);
	}

	[Fact]
	public void ThrowsNeedAShurikenOrKunaiHeld() {
		PlayerController player = Host.Game();
		// With no shuriken held, B still shows the attack frames but throws nothing, and the
		// player goes back to running.
		Engine.Press(KeyCode.B);
		Scenes.Run(0.1f);
		Assert.StartsWith("attack", player.playerMaterial.mainTexture.name);
		Scenes.Run(0.4f);
		Assert.Null(GameObject.Find("shuriken(Clone)"));
		Assert.Equal(States.run, PlayerController.presentPlayerState);

		// Holding one of each, the Shuriken button and the N key each throw one, using up the
		// count and leaving a findable copy.
		player.numberOfShuriken = 1;
		player.numberOfKunai = 1;
		Engine.Click("Shuriken");
		Scenes.Run(0.5f);
		Assert.Equal(0, player.numberOfShuriken);
		Assert.NotNull(GameObject.Find("shuriken(Clone)"));
		Assert.True(Host.Played("weaponThrow"));
		Engine.Press(KeyCode.N);
		Scenes.Run(0.5f);
		Assert.Equal(0, player.numberOfKunai);
		Assert.NotNull(GameObject.Find("kunai(Clone)"));
	}

	// Pickups
	[Fact]
	public void PickupsAddCoinsAndTheSavedWeaponCounts() {
		PlayerController player = Host.Game();
		// PlayerPrefs is a file beside the test binary that outlasts runs, so it is emptied before
		// the saved shurikenCount of 7 is set.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("shurikenCount", 7);
		Scenes.Touch(player.gameObject, GameObject.Find("Coin"));
		Scenes.Touch(player.gameObject, Scenes.Thing("KunaiPickUp"));
		Scenes.Touch(player.gameObject, GameObject.Find("ShurikenPickUp"));
		Engine.Frame(1 / 60f);
		Assert.Equal(1, InGameUI.staticInstance.coins);
		Assert.True(Host.Played("coinHit"));
		Assert.True(Host.Played("pickUp"));
		// The kunai pickup gives 2, while the shuriken pickup takes the saved count of 7; all
		// three pickups are gone a frame later.
		Assert.Equal(2, player.numberOfKunai);
		Assert.Equal(7, player.numberOfShuriken);
		Assert.Null(GameObject.Find("Coin"));
		Assert.Null(GameObject.Find("KunaiPickUp"));
		Assert.Null(GameObject.Find("ShurikenPickUp"));
	}

	[Fact]
	public void OnlyTheCoinsTagAndThePickUpNamesCount() {
		PlayerController player = Host.Game();
		// An untagged thing named Coins and a thing named box tagged ShurikenPickUp give nothing:
		// coins are recognised by tag and weapon pickups by name.
		Scenes.Touch(player.gameObject, Scenes.Thing("Coins"));
		Scenes.Touch(player.gameObject, Scenes.Thing("box", "ShurikenPickUp"));
		Engine.Frame(1 / 60f);
		Assert.Equal(0, InGameUI.staticInstance.coins);
		Assert.Equal(0, player.numberOfShuriken);
		Assert.NotNull(GameObject.Find("Coins"));
	}

	// Hurt, death, game end
	[Fact]
	public void AnEnemyHurtsARunningPlayer() {
		PlayerController player = Host.Game();
		InGameUI hud = InGameUI.staticInstance;
		hud.InGameKills = 3;
		Scenes.Touch(player.gameObject, GameObject.Find("Enemy"));
		// One enemy touch on a running player leaves health at 70, vibrates, shows the blood marks
		// for half a second and zeroes InGameKills.
		Assert.Equal(70, PlayerController.playerHealthCount);
		Assert.Contains("Vibrate", Host.Out.ToString());
		Assert.True(hud.bloodMarks.activeSelf);
		Assert.Equal(0, hud.InGameKills);
		Scenes.Run(0.6f);
		Assert.False(hud.bloodMarks.activeSelf);
		Assert.Equal(0.574f, Bar(), 4);
	}

	[Fact]
	public void HurtAndDeathComeOnlyWhileRunning() {
		PlayerController player = Host.Game();
		Engine.Press(KeyCode.Space);
		Engine.Frame(1 / 60f);
		// With health set to -5 while jumping, the enemy touch changes nothing; after landing,
		// even an untagged cloud's touch kills.
		PlayerController.playerHealthCount = -5;
		Scenes.Touch(player.gameObject, GameObject.Find("Enemy"));
		Assert.Equal(-5, PlayerController.playerHealthCount);
		Assert.Equal(States.jump, PlayerController.presentPlayerState);
		Scenes.Collide(player.gameObject, Scenes.Thing("groundCollider"));
		Scenes.Touch(player.gameObject, Scenes.Thing("cloud"));
		Assert.Equal(States.dead, PlayerController.presentPlayerState);
	}

	[Fact]
	public void DeathEndsTheGameSavesTheCoinsAndRemovesThePlayer() {
		PlayerController player = Host.Game();
		InGameUI hud = InGameUI.staticInstance;
		PlayerPrefs.SetInt("TotalCoins", 50);
		hud.coins = 4;
		// At 20 health one touch kills: game over shows, the 4 run coins join the saved 50 to make
		// 54, and the body moves to y 100.
		PlayerController.playerHealthCount = 20;
		Scenes.Touch(player.gameObject, GameObject.Find("Enemy"));
		Assert.Equal(States.dead, PlayerController.presentPlayerState);
		Assert.True(hud.gameOver.activeSelf);
		Assert.Equal(54, PlayerPrefs.GetInt("TotalCoins"));
		Assert.True(Host.Played("gameOver"));
		Assert.Equal(100, player.transform.position.y);
		// The player stays for 5 s after death: still found at 4.9 s, and gone with the end sound
		// by 5.1 s.
		Scenes.Run(4.9f);
		Assert.NotNull(GameObject.Find("Player"));
		Assert.False(Host.Played("end"));
		Scenes.Run(0.2f);
		Assert.Null(GameObject.Find("Player"));
		Assert.True(Host.Played("end"));
	}

	// HUD
	[Fact]
	public void TheHudRequestsActionsAndShowsTheCounts() {
		Host.Game();
		InGameUI hud = InGameUI.staticInstance;
		// SetHealth alone leaves the offset at 0; the next frame shows 50 × 0.0082 = 0.41.
		hud.healthBar.SetHealth(50);
		Assert.Equal(0, Bar());
		Engine.Frame(1 / 60f);
		Assert.Equal(0.41f, Bar(), 4);
		// Each Button call in OnGUI consumes its own queued click, so one frame sets all four
		// flags, and Update in that frame copies the counts into the texts.
		foreach (string button in new[] { "Jump", "Sword", "Shuriken", "Kunai" })
			Engine.Click(button);
		hud.score = 300;
		hud.coins = 6;
		hud.kills = 3;
		Engine.Frame(1 / 60f);
		Assert.True(hud.isJump && hud.isSwordAttack && hud.isShurikenAttack && hud.isKunaiAttack);
		Assert.Equal("300", hud.scoreTxt.text);
		Assert.Equal("6", hud.coinsTxt.text);
		Assert.Equal("3", hud.killsTxt.text);
	}
}
