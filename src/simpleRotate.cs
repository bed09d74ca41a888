using UnityEngine;

public class simpleRotate : MonoBehaviour {
	public Vector3 rotationDir;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// rotationDir is degrees per second about local axes.
		transform.Rotate(rotationDir * Time.deltaTime  , Space.Self);
	}
}
