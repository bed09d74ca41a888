using UnityEngine;

public class DestroyObjectController: MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

	// 移動オブジェクトの衝突判定
	void OnTriggerEnter (Collider incoming) {
		Debug.Log ("test");
		// Only objects tagged CloudObject are removed; the zone itself stays.
		if (incoming.tag == "CloudObject") {
			Destroy (incoming.gameObject);
		}
	}


}
