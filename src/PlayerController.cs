/*
 * Runs the player as a per-frame state machine. Update turns keyboard keys and one-shot request
 * flags on InGameUI into a state change, clearing each flag it accepts, then plays the current
 * state's animation by stepping a float frame counter through a texture array on the shared
 * material. Attacks spawn a projectile partway through and fall back to run when their frames end.
 * Physics callbacks re-arm jumping on ground contact and handle enemy damage, death and pickups.
 * Health and state are static, so they are shared across instances until Start resets them.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {

	public enum playerStates{run,jump,ideal,attack1,attack2,attack3,dead,slide};

	public Texture[] runTextures;
	public Texture[] jumpTexture;
	public Texture[] attackTexture;
	public Material playerMaterial;
	/// <summary>
	/// Float frame position shared by every animation; it is rounded to pick a frame and reset to 0
	/// whenever an attack starts.
	/// </summary>
	public float textureSlideCounter;
	public float runAnimationSpeed;
	public float jumpAnimatedSpeed;
	public float AttackAnimSpeed;
	public Transform shootingTarget;
	public GameObject shuriken;
	public GameObject kunai;
	public int numberOfShuriken;
	public int numberOfKunai;
	public InGameUI InGameUiChild;
	public GameController gameControllerInstance;
	/// <summary>
	/// One-shot firing latches for attack1, attack2 and attack3; each is set when its attack starts
	/// and cleared when it spawns, so each attack fires at most once.
	/// </summary>
	bool canShoot = true;
	bool canShoot1 = true;
	bool canShoot2 = true;
	public bool canJump;

	public static float playerHealthCount = 100;
	public static playerStates presentPlayerState;

	// Use this for initialization
	void Start () {
		playerHealthCount = 100;
		numberOfKunai = 0;
		numberOfShuriken = 0;
		textureSlideCounter = 0;
		InGameUiChild = InGameUI.staticInstance;
		presentPlayerState = playerStates.run;
		gameControllerInstance = GameObject.Find ("GameController").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () {

		// A GameController time scale below 1 freezes input, jumping and animation for the frame.
		if(gameControllerInstance != null && gameControllerInstance.TimeScale <1)
			return;

		// The sword attack cannot restart itself or interrupt a jump; its UI flag is cleared only
		// when accepted, so a request made mid-jump waits until landing.
		if(InGameUiChild.isSwordAttack && presentPlayerState != playerStates.attack1 && presentPlayerState != playerStates.jump)//attack 1
		{
			presentPlayerState = playerStates.attack1;
			textureSlideCounter = 0;
			canShoot = true;
			InGameUiChild.isSwordAttack = false;
		}

		// Shuriken and kunai have no state guard and restart from frame 0 even mid-attack or
		// mid-jump.
		if(Input.GetKeyDown(KeyCode.B) || InGameUiChild.isShurikenAttack)
		{
			presentPlayerState = playerStates.attack2;
			textureSlideCounter = 0;
			canShoot1 = true;
			InGameUiChild.isShurikenAttack = false;
		}

		if(Input.GetKeyDown(KeyCode.N) || InGameUiChild.isKunaiAttack)
		{
			presentPlayerState = playerStates.attack3;
			textureSlideCounter = 0;
			canShoot2 = true;
			InGameUiChild.isKunaiAttack = false;
		}

		// Each jump costs 2 health and mutes this object's audio until ground contact in
		// OnCollisionEnter restores it; canJump blocks another jump until then.
		if((Input.GetKeyDown(KeyCode.Space) && canJump) || (InGameUiChild.isJump && canJump))
		{
			rigidbody.AddForce(Vector3.up * 500);
			presentPlayerState = playerStates.jump;
			InGameUiChild.isJump = false;
			canJump = false;
			audio.volume = 0;
			SoundController.Static.PlaySingleJumpSound();
			playerHealthCount -= 2;
			InGameUiChild.UpdateHealth();

		}


		switch(presentPlayerState)
		{
			case playerStates.run:
				RunAnimation();
				break;
			case playerStates.jump:
				JumpAnimation();
				break;
			case playerStates.attack1:
				Attack1Animation();
				break;
			case playerStates.attack2:
				Attack2Animation();
				break;
			case playerStates.attack3:
				Attack3Animation();
				break;
		}

		if(presentPlayerState == playerStates.dead)
		{
			StartCoroutine(WaitAndPlay (5f));
		}
	}
	IEnumerator WaitAndPlay( float waitTime)
	{

		yield return new WaitForSeconds(waitTime);
		SoundController.Static.playEndSound();
		audio.Stop();
		Destroy(this.gameObject);
	}
	void RunAnimation()
	{
		// Checking before indexing keeps the rounded index in range: with 8 frames, a counter of
		// 7.3 shows frame 7, while 7.6 wraps to 0 first.
		if(textureSlideCounter > runTextures.Length-1)
		{
			textureSlideCounter = 0;
		}
		playerMaterial.mainTexture = runTextures[Mathf.RoundToInt(textureSlideCounter)];
		textureSlideCounter += runAnimationSpeed * Time.deltaTime;
	}
	void JumpAnimation()
	{
		if(textureSlideCounter > jumpTexture.Length-1)
		{
			textureSlideCounter = 0;
		}
		playerMaterial.mainTexture = jumpTexture[Mathf.RoundToInt(textureSlideCounter)];
		textureSlideCounter += jumpAnimatedSpeed * Time.deltaTime;
	}

	void Attack1Animation()
	{
		// Attacks do not loop: once the counter passes the last frame the state returns to run.
		if(textureSlideCounter > attackTexture.Length-1)
		{
			presentPlayerState = playerStates.run;
			return;
		}

		playerMaterial.mainTexture = attackTexture[Mathf.RoundToInt(textureSlideCounter)];
		textureSlideCounter += AttackAnimSpeed * Time.deltaTime;

		// Fires once the counter reaches 3, about 0.3 s in at AttackAnimSpeed 10; the sword hit is
		// a hidden shuriken placed 100 units ahead and destroyed after 0.1 s.
		if(textureSlideCounter >= 3 && canShoot)
		{
			canShoot = false;
			Vector3 spawnPosition = shootingTarget.position;
			spawnPosition.x = 100 + shootingTarget.position.x; 
			GameObject go  =  Instantiate(shuriken, spawnPosition , shootingTarget.rotation) as GameObject;
			SoundController.Static.PlayAttack1();
			canShoot = false;
			Destroy(go,0.1f);
			go.renderer.enabled = false;
		}
	}
	void Attack2Animation()
	{
		if(textureSlideCounter > attackTexture.Length-1)
		{
			presentPlayerState = playerStates.run;
			return;
		}
		
		
		playerMaterial.mainTexture = attackTexture[Mathf.RoundToInt(textureSlideCounter)];
		textureSlideCounter += AttackAnimSpeed * Time.deltaTime;

		if(textureSlideCounter >= 3 && canShoot1 && numberOfShuriken > 0)
		{
			canShoot1 = false;
		Vector3 spawnPosition = shootingTarget.position;
		spawnPosition.x = 1 + shootingTarget.position.x; 
			Instantiate(shuriken, spawnPosition , shootingTarget.rotation);
			numberOfShuriken --;
			SoundController.Static.playWeaponThrow();
			canShoot1 = false;
		}
	}
	void Attack3Animation()
	{
		if(textureSlideCounter > attackTexture.Length-1)
		{
			presentPlayerState = playerStates.run;
			return;
		}
		playerMaterial.mainTexture = attackTexture[Mathf.RoundToInt(textureSlideCounter)];
		textureSlideCounter += AttackAnimSpeed * Time.deltaTime;
		
		if(textureSlideCounter >= 3 && canShoot2 && numberOfKunai > 0)
		{
			canShoot2 = false;
			Vector3 spawnPosition = shootingTarget.position;
			spawnPosition.x = 1 + shootingTarget.position.x; 
			Instantiate(kunai, spawnPosition , shootingTarget.rotation);
			numberOfKunai --;
			SoundController.Static.playWeaponThrow();
		}
	}

	void OnCollisionEnter(Collision incoming)
	{
		string colDetected = incoming.collider.name;
		if(colDetected.Contains("groundCollider"))
		{
		if(presentPlayerState == playerStates.jump)
		{
			presentPlayerState = playerStates.run;
		}
			canJump = true;
			audio.volume = 1;
		}
	}

	void OnTriggerEnter(Collider incoming)
	{

		// Enemies only hurt while running, so attacking or jumping avoids the 30 damage; a hit
		// also resets the UI's kill count.
		if(incoming.collider.name.Contains("Enemy") && presentPlayerState == playerStates.run)
		{
			Handheld.Vibrate();
			playerHealthCount -= 30;

			InGameUiChild.UpdateHealth();
			InGameUiChild.showBloodMarks();
			InGameUiChild.InGameKills = 0;
		}

		// Death is also only taken in the run state; the player is lifted to y = 100 here, and
		// Update's dead branch destroys it later through WaitAndPlay.
		if(playerHealthCount <=0 && presentPlayerState == playerStates.run)
		{
			Handheld.Vibrate();
			presentPlayerState = playerStates.dead;
			InGameUiChild.GameEnd();
			SoundController.Static.playGameOverSound();
			audio.Stop();
			Vector3 placeInTheSky = transform.position;
			placeInTheSky.y = 100;
			gameObject.transform.position = placeInTheSky;

		}


		if(incoming.tag.Contains("Coins"))
		{
			InGameUiChild.coins ++;
			SoundController.Static.playCoinHit();
			Destroy(incoming.gameObject);
		}

		else if (incoming.name.Contains("KunaiPickUp"))
		{
			// Pickup amounts come from saved preferences, defaulting to 2 kunai and 5 shuriken.
			numberOfKunai += PlayerPrefs.GetInt("kunaiCount",2);
			SoundController.Static.playPickUp();
			Destroy(incoming.gameObject);
		}

		else if (incoming.name.Contains("ShurikenPickUp"))
		{
			numberOfShuriken += PlayerPrefs.GetInt("shurikenCount",5);
			SoundController.Static.playPickUp();
			Destroy(incoming.gameObject);
		}
	}
}
