using UnityEngine;

public class EnemyController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Empty handlers, so collisions and triggers on this body do nothing here.
	/// </summary>
	void OnCollisionEnter (Collision incoming) {
	}

	void OnTriggerEnter (Collider incoming) {
	}
}
