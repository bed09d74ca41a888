using UnityEngine;

public class StarController : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

void OnTriggerEnter(Collider incoming)
	{
	
	
		// Only the object tagged "BodyCharacter" collects the star; each pickup adds exactly one
		// to the total.
		if(incoming.gameObject.tag == "BodyCharacter")
		{
		AudioEffect.Current.PlayGetStar();
         MainGameController.TotalStarScore+=1;
			Destroy(gameObject);
		}
	}
}
