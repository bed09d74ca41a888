/*
 * Punches the object's scale by one unit per axis over 2 seconds, ping-ponging.
 */
using UnityEngine;

public class tweenPunch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		iTween.PunchScale(gameObject,iTween.Hash("amount", new Vector3(1,1,1),"time",2f,"looptype", iTween.LoopType.pingPong));
	}

}
