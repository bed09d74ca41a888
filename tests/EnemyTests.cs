/*
 * Checks the enemy, stomp, heart and star scripts in the example's game scene. Each test rebuilds
 * the scene with Host.Game, delivers contacts with Scenes.Touch and advances time with Scenes.Run.
 * Results are read from the HUD counters, the printed sound lines, the static totals and which
 * objects GameObject.Find still sees. The stomp and pickup tests add their own objects and run one
 * frame, so Awake and Start have run before any contact.
 */
using UnityEngine;
using Xunit;

public class EnemyTests {
	// Enemy
	[Fact]
	public void TheEnemyRunsLeftAtFiveOrSixWithFramesAtTwiceTheSpeed() {
		Host.Game();
		Enemy enemy = GameObject.Find("Enemy").GetComponent<Enemy>();
		float x = enemy.transform.position.x;
		Scenes.Run(1);
		float speed = enemy.GetComponent<VerticalMovement>().speed;
		Assert.Contains(speed, new[] { 5f, 6f });
		Assert.Equal(2 * speed, enemy.runAnimationSpeed);
		// Scenes.Run(1) is 60 frames of 1/60 s, so the enemy ends exactly one speed further left:
		// at speed 5, x drops by 5.
		Assert.Equal(x - speed, enemy.transform.position.x, 3);
		Assert.StartsWith("zombie", enemy.thisMaterial.mainTexture.name);
	}

	[Fact]
	public void AShurikenOrKunaiKillsTheEnemyWithRewards() {
		foreach (string weapon in new[] { "shuriken", "kunai" }) {
			Host.Game();
			InGameUI hud = InGameUI.staticInstance;
			GameObject enemy = GameObject.Find("Enemy");
			Scenes.Touch(enemy, Scenes.Thing("thrown", weapon));
			Scenes.Run(0.1f);
			// Either weapon kill gives 1 kill, 100 score, 2 coins and 1 in-game kill, read after 6
			// frames.
			Assert.Equal(new[] { 1, 100, 2, 1 }, new[] { hud.kills, hud.score, hud.coins, hud.InGameKills });
			Assert.True(Host.Played("hurt"));
			// By now the hit enemy no longer answers Find, so the next of the five enemies does.
			Assert.NotSame(enemy, GameObject.Find("Enemy"));
			// The kills text is still in its punch scale, so its x scale is not 1.
			Assert.NotEqual(1, hud.killsTxt.transform.localScale.x);
			Assert.NotNull(GameObject.Find("deadEffect(Clone)"));
			Scenes.Run(0.8f);
			// The copied death effect is gone within 0.9 s of the kill in total.
			Assert.Null(GameObject.Find("deadEffect(Clone)"));
		}
	}

	[Fact]
	public void ThePlayerKillsTheEnemyUnlessSlidingOrDead() {
		PlayerController player = Host.Game();
		InGameUI hud = InGameUI.staticInstance;
		GameObject enemy = GameObject.Find("Enemy");
		// Touches from an untagged rock, from a sliding player and from a dead player must all
		// leave the kill count at 0.
		Scenes.Touch(enemy, Scenes.Thing("rock"));
		PlayerController.presentPlayerState = PlayerController.playerStates.slide;
		Scenes.Touch(enemy, player.gameObject);
		PlayerController.presentPlayerState = PlayerController.playerStates.dead;
		Scenes.Touch(enemy, player.gameObject);
		Assert.Equal(0, hud.kills);

		PlayerController.presentPlayerState = PlayerController.playerStates.run;
		Scenes.Touch(enemy, player.gameObject);
		Assert.Equal(1, hud.kills);
		Assert.True(enemy.GetComponent<Collider>().isTrigger);
		// Only a running player's touch counts as a kill, and it hides the enemy's renderer.
		Assert.False(enemy.renderer.enabled);
	}

	// Stomp
	[Fact]
	public void AFootOnTheHeadStompsTheEnemy() {
		Host.Game();
		GameObject enemy = new GameObject("zombie");
		SpriteRenderer enemySprite = enemy.AddComponent<SpriteRenderer>();
		GameObject body = new GameObject("body");
		BoxCollider bodyCollider = body.AddComponent<BoxCollider>();
		EnemyHeadController head = new GameObject("head").AddComponent<EnemyHeadController>();
		SpriteRenderer headSprite = head.gameObject.AddComponent<SpriteRenderer>();
		BoxCollider headCollider = head.gameObject.AddComponent<BoxCollider>();
		head.enemy = enemy;
		head.enemyChild = body;
		// This frame runs the head controller's Awake and Start before any contact.
		Engine.Frame(1 / 60f);

		// A BodyCharacter touch leaves the head collider on; only the FootCharacter one stomps,
		// playing enemyDead and switching off both colliders and both sprites.
		Scenes.Touch(head.gameObject, Scenes.Thing("hand", "BodyCharacter"));
		Assert.True(headCollider.enabled);
		Scenes.Touch(head.gameObject, Scenes.Thing("foot", "FootCharacter"));
		Assert.True(Host.Played("enemyDead"));
		Assert.False(headCollider.enabled || bodyCollider.enabled || enemySprite.enabled || headSprite.enabled);
	}

	// Heart and star
	[Fact]
	public void HeartAndStarGiveHealthAndScore() {
		Host.Game();
		// The totals are static and would otherwise carry over from an earlier test.
		MainGameController.TotalHealthStat = 0;
		MainGameController.TotalStarScore = 0;
		GameObject heart = new GameObject("heart");
		SpriteRenderer sprite = heart.AddComponent<SpriteRenderer>();
		GameObject particle = new GameObject("particle");
		particle.SetActive(false);
		heart.AddComponent<HeartController>().heartParticle = particle;
		GameObject star = new GameObject("star");
		star.AddComponent<StarController>();
		Engine.Frame(1 / 60f);

		GameObject foot = Scenes.Thing("foot", "FootCharacter"), body = Scenes.Thing("body", "BodyCharacter");
		Scenes.Touch(heart, foot);
		Scenes.Touch(star, foot);
		// Foot contacts collect nothing; only the BodyCharacter tag collects.
		Assert.Equal(0, MainGameController.TotalHealthStat + MainGameController.TotalStarScore);
		Scenes.Touch(heart, body);
		Scenes.Touch(star, body);
		Engine.Frame(1 / 60f);
		// One heart adds 25 to the health total and one star adds 1 to the star total.
		Assert.Equal(25, MainGameController.TotalHealthStat);
		Assert.Equal(1, MainGameController.TotalStarScore);
		Assert.True(Host.Played("getStar"));
		Assert.False(sprite.enabled);
		Assert.True(particle.activeSelf);
		// The star is gone after one frame, while the heart stays, with its sprite hidden and its
		// particle shown, until half a second later.
		Assert.Null(GameObject.Find("star"));
		Assert.NotNull(GameObject.Find("heart"));
		Scenes.Run(0.5f);
		Assert.Null(GameObject.Find("heart"));
	}
}
