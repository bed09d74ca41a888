/*
 * A pickup: when a collider tagged BodyCharacter enters its trigger, it plays a sound, adds 25 to
 * the total health, hides its sprite, shows a particle object and destroys itself half a second
 * later.
 */
using UnityEngine;

public class HeartController : MonoBehaviour {


    SpriteRenderer useSpriteRenderer;
    public GameObject heartParticle;
    void Start() {


        useSpriteRenderer = (SpriteRenderer)gameObject.renderer;

    }

    void Update() {
    
    
    }
    void OnTriggerEnter(Collider incoming) {
        if (incoming.gameObject.tag == "BodyCharacter") {
            AudioEffect.Current.PlayGetStar();
            MainGameController.TotalHealthStat += 25;
            useSpriteRenderer.enabled = false;
            heartParticle.SetActive(true);
            Invoke("DestroyObj", 0.5f);
        }
        
    }

    void DestroyObj() {
        Destroy(gameObject);
    }

}
