/*
 * Each frame, moves a camera found by name so it tracks this object, snapping it back when it
 * drifts past deadZone horizontally or vertically, then keeps its height at or above
 * minimumHeight, with z always set to -1.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public float deadZone = 0.0f;
	public float minimumHeight = 0.0f;
	public bool followVertical = true;
	public bool followHorizontal = true;

	GameObject cam;

	// Use this for initialization
	void Start () {
		cam = GameObject.Find("0_Main Camera");
	}
	
	// Update is called once per frame
	void Update () {

		// カメラの横方向の動き
		if (followHorizontal == true) {
			if (cam.transform.position.x >= transform.position.x + deadZone) {
				// With deadZone 0 and the object at x 5, a camera at x 5 or more jumps to x 13,
				// keeping it 8 units ahead.
				cam.transform.position = new Vector3 (transform.position.x + deadZone + 8f, cam.transform.position.y, -1);
			}
			if (cam.transform.position.x <= transform.position.x - deadZone) {
				Debug.Log ("left");
				cam.transform.position = new Vector3 (transform.position.x - deadZone, cam.transform.position.y, -1);
			}
		}

		// カメラの縦方向の動き
		if (followVertical == true) {
			if (cam.transform.position.y >= transform.position.y + deadZone) {
				// Vertical snaps also move the camera's x onto the object's x.
				cam.transform.position = new Vector3 (transform.position.x, transform.position.y + deadZone, -1);
			}
			if (cam.transform.position.y <= transform.position.y - deadZone) {
				cam.transform.position = new Vector3 (transform.position.x, transform.position.y - deadZone, -1);
			}
		}

		// カメラの最小値の調整
		if (cam.transform.position.y < minimumHeight) {
			cam.transform.position = new Vector3 (
				cam.transform.position.x,
				minimumHeight,
				-1
			);
		}
	}
}
