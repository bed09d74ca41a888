using UnityEngine;

public class CloudController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}


	// DestroyObjectタグとの被衝判定
	void OnTriggerEnter (Collider incoming) {
		// Only the cleanup zone's tag removes the cloud; other triggers are ignored.
		if(incoming.tag == "DestroyObjectZone"){

			// ゲームオブジェクトを破壊する
			Destroy(gameObject);
		}

	}
}
