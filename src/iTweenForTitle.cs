using UnityEngine;

public class iTweenForTitle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Issued every frame, so a new pingpong scale tween is started each Update.
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(12,5,5),"time" ,0.5f ,"loopType",iTween.LoopType.pingPong));
	}
}
