using UnityEngine;

public class CoinController : MonoBehaviour {
	void Start () {
		// Called by name after 0.2 seconds; renaming DestroyCoin stops the removal.
		Invoke ("DestroyCoin", 0.2f);
	}

	void DestroyCoin () {
		Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
