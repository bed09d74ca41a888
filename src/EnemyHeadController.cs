/*
 * Hides an enemy when a collider tagged FootCharacter enters this trigger: it plays the death
 * sound, disables both colliders so the trigger cannot fire again, and turns off both sprites
 * while leaving the objects in the scene.
 */
using UnityEngine;

//　イベント発火用スクリプト
public class EnemyHeadController : MonoBehaviour {
	public GameObject enemy;
	public GameObject enemyChild;

	private SpriteRenderer useSpriteRenderer;
	private SpriteRenderer useEnemySpriteRenderer;

	void Start () {
		// Both renderers must be SpriteRenderers, or these casts throw.
		useSpriteRenderer = (SpriteRenderer)gameObject.renderer;
		useEnemySpriteRenderer = (SpriteRenderer)enemy.renderer;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// 当たり判定
	void OnTriggerEnter (Collider incoming) {
		if (incoming.gameObject.tag == "FootCharacter") {
			AudioEffect.Current.PlayEnemyDead();

			// BoxCollider無効化
			BoxCollider useBoxCollider = gameObject.GetComponent< BoxCollider >(); 
			BoxCollider useEnemyBoxCollider = enemyChild.gameObject.GetComponent< BoxCollider >(); 
			useEnemyBoxCollider.enabled = false;
			useBoxCollider.enabled = false;

			// 画面から消す
			useSpriteRenderer.enabled = false;
			useEnemySpriteRenderer.enabled = false;
		}
	}
}
