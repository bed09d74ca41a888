using UnityEngine;

public class BlockBokenController : MonoBehaviour {
	void Start () {
		// Called by name after two seconds, so renaming DestoryObj stops the removal.
		Invoke ("DestoryObj", 2f);
	}

	void DestoryObj () {
		Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
