/*
 * Exercises scene scripts by building game objects by hand, advancing simulated time with
 * Scenes.Run or single Engine.Frame steps, and then asserting on transforms, texts, materials,
 * saved preferences and the loaded level. Each test calls Host.Reset first, and key presses only
 * show their effect after the next Engine.Frame. The timing checks rely on time adding up across
 * the Run calls, so their order and durations matter.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests {
	// Splash
	[Fact]
	public void TheSplashGrowsTheLogoBackAndLoadsHomeAfterTwoSeconds() {
		Host.Reset();
		Screen.sleepTimeout = 0;
		GameObject logo = Scenes.Splash();
		// At 0.2 s the logo must still be at zero scale. After 1.3 s in total it must be at
		// (2,2,1) with no level loaded yet, so Home has to come later.
		Scenes.Run(0.2f);
		Assert.Equal(Vector3.zero, logo.transform.localScale);
		Scenes.Run(1.1f);
		Assert.Equal(new Vector3(2, 2, 1), logo.transform.localScale);
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// This brings the total to 2.1 s, just past the two-second point where Home must be
		// loaded.
		Scenes.Run(0.8f);
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void TheSplashQuitsOnEscapeAndLoadsHomeAtOnceOnAClick() {
		Host.Reset();
		Scenes.Splash();
		// One frame runs before any key is pressed, so the press is handled by a later frame than
		// the one that set the splash up.
		Engine.Frame(1 / 60f);
		Engine.Press(KeyCode.Escape);
		Engine.Frame(1 / 60f);
		Assert.Contains("Quit", Host.Out.ToString());
		Assert.Null(Application.loadedLevelName);
		Engine.Press(KeyCode.Mouse0);
		Engine.Frame(1 / 60f);
		Assert.Equal("Home", Application.loadedLevelName);
	}

	// Loading animation
	[Fact]
	public void TheLoadingRunnerAndDotsLoopEachAtItsOwnSpeed() {
		Host.Reset();
		RunAnimatioAtLaoding loading = new GameObject("loading").AddComponent<RunAnimatioAtLaoding>();
		loading.runTextures = Scenes.Textures("run", 4);
		loading.dotTextures = Scenes.Textures("dot", 3);
		loading.playerMaterial = new Material();
		loading.dotMaterial = new Material();
		loading.runAnimationSpeed = 5;
		loading.dotAnimationSpeed = 4;
		// At 0.5 s the runner must show run2 and the dots dot2 even though their speeds and frame
		// counts differ.
		Scenes.Run(0.5f);
		Assert.Equal("run2", loading.playerMaterial.mainTexture.name);
		Assert.Equal("dot2", loading.dotMaterial.mainTexture.name);
		// Ten more frames move the runner back to run0 but the dots only to dot1, so each loop
		// keeps its own position.
		Scenes.Run(10 / 60f);
		Assert.Equal("run0", loading.playerMaterial.mainTexture.name);
		Assert.Equal("dot1", loading.dotMaterial.mainTexture.name);
	}

	// Coin total
	[Fact]
	public void TheCoinTotalIsSavedShownAndKeyed() {
		Host.Reset();
		PlayerPrefs.SetInt("TotalCoins", 30);
		Totalcoins total = new GameObject("total").AddComponent<Totalcoins>();
		total.totalCoinsTxt = new GameObject("text").AddComponent<TextMesh>();
		Engine.Frame(1 / 60f);
		Assert.Equal("30", total.totalCoinsTxt.text);
		// The saved total is 30. Adding 5 and taking 15 gives 20, and the text must follow at once
		// without another frame.
		total.AddCoins(5);
		total.subtractCoins(15);
		Assert.Equal(20, total.getCoinCount());
		Assert.Equal("20", total.totalCoinsTxt.text);
		Engine.Press(KeyCode.P);
		Engine.Frame(1 / 60f);
		// Pressing P adds 10000 to the total of 20.
		Assert.Equal(10020, total.getCoinCount());
		total.InGameFinalCoins();
		Assert.Equal("30", total.totalCoinsTxt.text);

		PlayerPrefs.SetInt("shurikenCount", 9);
		Engine.Press(KeyCode.Q);
		Engine.Frame(1 / 60f);
		Assert.Equal(0, total.getCoinCount());
		// Reading with a default of 5 passes whether the key was deleted or stored as 5.
		Assert.Equal(5, PlayerPrefs.GetInt("shurikenCount", 5));
		total.AddCoins(7);
		Engine.Clear();
		// The total was zeroed by Q and then raised by 7, and after Engine.Clear the saved value
		// must be 7.
		Assert.Equal(7, PlayerPrefs.GetInt("TotalCoins", 0));
	}

	// Camera follow
	[Fact]
	public void TheCameraFollowsPastTheDeadZoneAndNeverBelowTheMinimum() {
		Host.Reset();
		Transform cam = new GameObject("0_Main Camera").transform;
		CameraFollow follow = new GameObject("target").AddComponent<CameraFollow>();
		follow.deadZone = 2;
		follow.minimumHeight = 1;
		follow.followVertical = false;
		Engine.Frame(1 / 60f);
		// With the target at the origin, the camera height is held at the minimum of 1.
		Assert.Equal(new Vector3(0, 1, -1), cam.position);
		follow.transform.position = new Vector3(10, -5, 0);
		Engine.Frame(1 / 60f);
		// A target at x 10 pulls the camera to 8, the target x minus the dead zone of 2. The
		// height stays at 1 because vertical following is off.
		Assert.Equal(new Vector3(8, 1, -1), cam.position);
		follow.transform.position = new Vector3(9, -5, 0);
		Engine.Frame(1 / 60f);
		// At x 9 the target is inside the dead zone, so the camera does not move.
		Assert.Equal(new Vector3(8, 1, -1), cam.position);
		follow.transform.position = new Vector3(3, -5, 0);
		Engine.Frame(1 / 60f);
		Assert.Equal(new Vector3(13, 1, -1), cam.position);
		follow.followVertical = true;
		follow.transform.position = new Vector3(13, 10, 0);
		Engine.Frame(1 / 60f);
		// With vertical following on, a target at y 10 lifts the camera to 8, again 2 short of the
		// target.
		Assert.Equal(new Vector3(13, 8, -1), cam.position);
	}

	// Clean-up
	[Fact]
	public void CleanUpRemovesCloudsLeaversBrokenBlocksAndCoinEffects() {
		Host.Reset();
		GameObject cloud = Scenes.Thing("cloud", "CloudObject");
		cloud.AddComponent<CloudController>();
		GameObject zone = Scenes.Thing("zone", "DestroyObjectZone");
		zone.AddComponent<DestroyObjectController>();
		GameObject other = Scenes.Thing("other");
		new GameObject("leaver").AddComponent<DestroyGameObject>();
		new GameObject("block").AddComponent<BlockBokenController>();
		new GameObject("coinFx").AddComponent<CoinController>();
		Engine.Frame(1 / 60f);
		// A cloud touching some other object, or the zone touching something that is not a cloud,
		// must leave both objects in place.
		Scenes.Touch(cloud, other);
		Scenes.Touch(zone, other);
		Engine.Frame(1 / 60f);
		Assert.NotNull(GameObject.Find("cloud"));
		Assert.NotNull(GameObject.Find("other"));
		Scenes.Touch(cloud, zone);
		Scenes.Touch(zone, Scenes.Thing("cloud2", "CloudObject"));
		GameObject.Find("leaver").SendMessage("OnBecameInvisible");
		Engine.Frame(1 / 60f);
		Assert.Null(GameObject.Find("cloud"));
		Assert.Null(GameObject.Find("cloud2"));
		Assert.Null(GameObject.Find("leaver"));
		Assert.NotNull(GameObject.Find("zone"));
		// The coin effect must be gone within 0.2 s, while the broken block must still be there.
		Scenes.Run(0.2f);
		Assert.Null(GameObject.Find("coinFx"));
		Assert.NotNull(GameObject.Find("block"));
		// About 2 s in total removes the block.
		Scenes.Run(1.8f);
		Assert.Null(GameObject.Find("block"));
	}

	// Moving scenery
	[Fact]
	public void SceneryScrollsWhileShownRotatesAndMovesLeft() {
		Host.Reset();
		GameObject scenery = new GameObject("scenery");
		Renderer shown = scenery.AddComponent<Renderer>();
		scenery.AddComponent<UVScrolling>().uvAnimationRate = new Vector2(0.5f, 0);
		scenery.AddComponent<simpleRotate>().rotationDir = new Vector3(0, 0, 90);
		scenery.AddComponent<VerticalMovement>().speed = 3;
		Scenes.Run(1);
		// A rate of 0.5 for 1 s gives an offset of 0.5. Rotating at 90 per second gives 90 on z. A
		// speed of 3 moves the object 3 to the left on x.
		Assert.Equal(0.5f, shown.material.GetTextureOffset("_MainTex").x, 3);
		Assert.Equal(90, scenery.transform.rotation.eulerAngles.z, 3);
		Assert.Equal(-3, scenery.transform.position.x, 3);
		shown.enabled = false;
		Scenes.Run(1);
		// While the renderer is hidden, the stored offset must not change.
		Assert.Equal(0.5f, shown.material.GetTextureOffset("_MainTex").x, 3);
		shown.enabled = true;
		Engine.Frame(1 / 60f);
		// The expected 1.008 is 0.5 + 0.5 for the hidden second + 0.5/60 for this frame, so the
		// scroll keeps counting while hidden and is written back once the renderer is shown.
		Assert.Equal(1.008f, shown.material.GetTextureOffset("_MainTex").x, 3);
	}

	// Screenshot
	[Fact]
	public void TheScreenshotIsNamedBySizeAndCountsOn() {
		Host.Reset();
		PlayerPrefs.SetInt("number", 4);
		new GameObject("camera").AddComponent<takeScreenShot>();
		Engine.Frame(1 / 60f);
		Engine.Press(KeyCode.G);
		Engine.Frame(1 / 60f);
		// The file name carries the screen size and the counter value before it was raised.
		Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, "ScreenShot-640X1136-4.png")));
		Assert.Equal(5, PlayerPrefs.GetInt("number", 0));
	}

	// Tweens
	[Fact]
	public void TweensPulseTheTitleCountTheCoinsAndPunchAScale() {
		Host.Reset();
		Transform title = new GameObject("title").transform;
		title.gameObject.AddComponent<iTweenForTitle>();
		new GameObject("counter").AddComponent<testTween>();
		Transform punched = new GameObject("punched").transform;
		punched.gameObject.AddComponent<tweenPunch>();
		Scenes.Run(0.5f);
		Assert.InRange(title.localScale.x, 1.5f, 12);
		Assert.InRange(title.localScale.y, 1.1f, 5);
		Assert.NotEqual(1, punched.localScale.x, 2);
		// The label is read by removing the "Coins Count " prefix, so the number is checked while
		// the count is still in progress.
		int counted = int.Parse(Engine.Labels[0].Substring("Coins Count ".Length));
		Assert.InRange(counted, 20, 30);
		Scenes.Run(1.5f);
		// By 2 s the punch has settled back to a scale of about 1, and 0.1 s later the count has
		// reached 100.
		Assert.Equal(1, punched.localScale.x, 1);
		Scenes.Run(0.1f);
		Assert.Equal("Coins Count 100", Engine.Labels[0]);
	}
}
