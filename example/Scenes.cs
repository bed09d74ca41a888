/*
 * Builds the scenes' objects in code and drives the engine. Run turns seconds into 1/60 s frames,
 * and Touch and Collide hand a collider to a target's OnTriggerEnter or OnCollisionEnter through
 * SendMessage. Splash and Game create the objects and fill in the fields the scripts read. Nothing
 * built here has run Awake yet, so the statics that Awake sets, such as InGameUI.staticInstance
 * and SoundController.Static, exist only after the next Engine.Frame.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part: builds in code the objects of the scenes that the scripts expect (there are no scene
/// files; art and sounds are named blanks), runs frames and delivers contacts as Unity's physics would.
/// </summary>
public static class Scenes {

	public static void Run(float seconds) {
		// Rounds to whole frames: 0.5 s gives 30 frames, 0.1 s gives 6 and 2/60 s gives 2, while
		// anything under 1/120 s runs none.
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Engine.Frame(1 / 60f);
	}

	public static void Touch(GameObject target, GameObject other) {
		// The other object must carry a Collider (Thing and the player's body do); without one the
		// handler receives null.
		target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
	}

	public static void Collide(GameObject target, GameObject other) {
		target.SendMessage("OnCollisionEnter", new Collision { collider = other.GetComponent<Collider>() });
	}

	public static Texture[] Textures(string name, int count) {
		Texture[] textures = new Texture[count];
		for (int i = 0; i < count; i++)
			textures[i] = new Texture { name = name + i };
		return textures;
	}

	public static GameObject Thing(string name, string tag = "Untagged") {
		GameObject thing = new GameObject(name);
		thing.tag = tag;
		// Every thing is a trigger with a renderer, so Touch has a collider to pass and there is a
		// renderer to switch on or off.
		thing.AddComponent<BoxCollider>().isTrigger = true;
		thing.AddComponent<Renderer>();
		return thing;
	}

	static T Add<T>(string name) where T : Component {
		return new GameObject(name).AddComponent<T>();
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	public static GameObject Splash() {
		GameObject logo = new GameObject("logo");
		logo.transform.localScale = new Vector3(2, 2, 1);
		Add<SpalshScreen>("SplashScreen").logo = logo;
		return logo;
	}

	public static PlayerController Game() {
		new GameObject("0_Main Camera");
		Add<GameController>("GameController");
		Thing("groundCollider");

		InGameUI hud = Add<InGameUI>("HUD");
		hud.scoreTxt = Add<TextMesh>("score");
		hud.coinsTxt = Add<TextMesh>("coins");
		hud.killsTxt = Add<TextMesh>("kills");
		hud.healthBar = Add<HealthBar>("healthBar");
		// The bar's renderer material holds the _OffSetX value that Program and the tests read.
		hud.healthBar.gameObject.AddComponent<Renderer>();
		hud.bloodMarks = new GameObject("bloodMarks");
		// Blood marks and game over start inactive, so GameObject.Find misses them and the engine
		// skips them until showBloodMarks or GameEnd switches them on.
		hud.bloodMarks.SetActive(false);
		hud.gameOver = new GameObject("gameOver");
		hud.gameOver.SetActive(false);
		// Totalcoins sits on the HUD object; its text is a separate object named totalCoins, which
		// Program finds by name.
		hud.gameObject.AddComponent<Totalcoins>().totalCoinsTxt = Add<TextMesh>("totalCoins");

		SoundController sound = Add<SoundController>("SoundController");
		sound.gameObject.AddComponent<AudioSource>();
		sound.hurt = Clip("hurt");
		sound.singleJump = Clip("singleJump");
		sound.end = Clip("end");
		sound.attack1 = Clip("attack1");
		sound.weaponThrow = Clip("weaponThrow");
		sound.gameOver = Clip("gameOver");
		sound.coinHit = Clip("coinHit");
		sound.pickUp = Clip("pickUp");
		AudioEffect effect = Add<AudioEffect>("AudioEffect");
		effect.gameObject.AddComponent<AudioSource>();
		effect.enemyDead = Clip("enemyDead");
		effect.getStar = Clip("getStar");

		PlayerController player = Add<PlayerController>("Player");
		GameObject body = player.gameObject;
		body.tag = "Player";
		body.AddComponent<BoxCollider>();
		body.AddComponent<Rigidbody>();
		body.AddComponent<AudioSource>();
		body.AddComponent<CameraFollow>();
		player.playerMaterial = body.AddComponent<Renderer>().material;
		player.runTextures = Textures("run", 8);
		player.jumpTexture = Textures("jump", 4);
		player.attackTexture = Textures("attack", 6);
		player.runAnimationSpeed = 12;
		player.jumpAnimatedSpeed = 8;
		player.AttackAnimSpeed = 15;
		player.canJump = true;
		player.shootingTarget = new GameObject("shootingTarget").transform;
		// The weapon originals are active scene objects, so a thrown copy is found as
		// shuriken(Clone) or kunai(Clone), while the original stays findable under its own name.
		player.shuriken = Thing("shuriken", "shuriken");
		player.kunai = Thing("kunai", "kunai");

		GameObject deadEffect = new GameObject("deadEffect");
		for (int i = 0; i < 5; i++) {
			// Five enemies share the name Enemy, 10 units apart from x = 20 (20, 30, 40, 50, 60).
			// Find returns the first one still present.
			Enemy enemy = Thing("Enemy", "Enemy").AddComponent<Enemy>();
			enemy.transform.position = new Vector3(20 + 10 * i, 0, 0);
			enemy.gameObject.AddComponent<VerticalMovement>();
			enemy.Zombie1runTextures = Textures("zombie", 6);
			// All enemies share one deadEffect object, which a kill is expected to copy as
			// deadEffect(Clone).
			enemy.deadEffect = deadEffect;
		}
		Thing("Coin", "Coins");
		Thing("ShurikenPickUp");
		return player;
	}
}
