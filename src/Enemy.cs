/*
 * Runs one enemy: on start it picks a random movement speed and ties its flip-book run animation
 * to it, then cycles material textures each frame while running. A trigger hit by a shuriken, a
 * kunai or the player kills it, spawning a 0.8-second death effect, raising the shared InGameUI
 * kill, score and coin counters and playing the hurt sound.
 */
using UnityEngine;


public class Enemy : MonoBehaviour {
	
	public enum enemyStates{run,dead};

	public Texture[] Zombie1runTextures;		
		public Material thisMaterial;
 public float textureSlideCounter;
	public GameObject deadEffect;
	private enemyStates presentEnemyState;
	public float runAnimationSpeed;
	
	
	
	// Use this for initialization
	void Start () {
		
		thisMaterial=renderer.material;
				presentEnemyState=enemyStates.run;
				
				// Integer Random.Range excludes the maximum, so speed is 5 or 6 and the animation
				// advances 10 or 12 frames per second.
				int randomSpeed=Random.Range(5,7);
				
				GetComponent<VerticalMovement>().speed=randomSpeed;
				
					runAnimationSpeed=randomSpeed*2;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(presentEnemyState==enemyStates.run)
		{
		RunAnimation();
		}
	
	}

	
	
	void OnTriggerEnter(Collider incoming)
	{
		if(incoming.collider.tag.Contains("shuriken"))
		{
			presentEnemyState=enemyStates.dead;
			
			// The shuriken is removed along with the enemy, while the kunai branch leaves the
			// projectile in place.
			Destroy(incoming.gameObject,0.1f);
			Destroy(gameObject,0.1f);
			GameObject deadFx=Instantiate(deadEffect,
											transform.position-new Vector3(0,Random.Range(0f,2f),0),
											transform.rotation) as GameObject;
			
			InGameUI.staticInstance.kills++;
			InGameUI.staticInstance.score+=100;
			InGameUI.staticInstance.coins+=2;
			InGameUI.staticInstance.InGameKills++;
			InGameUI.staticInstance.PunchScaleForKills();
			Destroy(deadFx,0.8f);
			SoundController.Static.Playhurt();
			Destroy(gameObject);
			
			
		}
		else if(incoming.collider.tag.Contains("kunai"))
		{
			presentEnemyState=enemyStates.dead;
			
			GameObject deadFx=Instantiate(deadEffect,
											transform.position-new Vector3(0,Random.Range(0f,2f),0),
											transform.rotation) as GameObject;

			InGameUI.staticInstance.kills++;
			InGameUI.staticInstance.score+=100;
			InGameUI.staticInstance.coins+=2;
			InGameUI.staticInstance.InGameKills++;
			InGameUI.staticInstance.PunchScaleForKills();
			Destroy(deadFx,0.8f);
			SoundController.Static.Playhurt();
			Destroy(gameObject);
			
		}
		else if(incoming.collider.tag.Contains("Player"))
		{
			
			// Touching the player kills the enemy only when the player is neither sliding nor
			// dead; otherwise the contact does nothing here.
			if(PlayerController.presentPlayerState!=PlayerController.playerStates.slide
				&&PlayerController.presentPlayerState!=PlayerController.playerStates.dead)
			{
				GameObject deadFx=Instantiate(deadEffect,
											transform.position-new Vector3(0,2,0),
											transform.rotation) as GameObject;
			
			
			InGameUI.staticInstance.kills++;
			InGameUI.staticInstance.score+=100;
			InGameUI.staticInstance.coins+=2;
			InGameUI.staticInstance.InGameKills++;
			InGameUI.staticInstance.PunchScaleForKills();	
			
			Destroy(deadFx,0.8f);
			
			collider.isTrigger=true;
			renderer.enabled=false;
			Destroy(gameObject);
			SoundController.Static.Playhurt();
			}
			
		}
		
	}
	
	public void RunAnimation()
	{
		// Wraps before indexing: with 4 textures a counter of 3.6 exceeds 3 and resets to 0, so
		// RoundToInt never yields 4.
		if(textureSlideCounter>Zombie1runTextures.Length-1)
		{
		textureSlideCounter=0;
		}

		thisMaterial.mainTexture= Zombie1runTextures[Mathf.RoundToInt(textureSlideCounter)];
		textureSlideCounter=textureSlideCounter+runAnimationSpeed*Time.deltaTime;
		
	}
}
