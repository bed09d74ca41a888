/*
 * Counts a displayed coin number up from 0 to 100 over 2 seconds, with iTween calling
 * updateCounFunction each step and OnGUI drawing it.
 */
using UnityEngine;

public class testTween : MonoBehaviour {

	int CoinsToDisplay;
	int mainCoinsCount = 100;
	// Use this for initialization
	void Start () {
		
		iTween.ValueTo(gameObject,iTween.Hash("from" ,0,"to",mainCoinsCount, "time" ,2f,"onupdate","updateCounFunction"));
	}
  
	void updateCounFunction(float value)
	{
		CoinsToDisplay = (int)value;
	}

	void OnGUI()
	{
		GUI.Label(new Rect (0,100,100,30),"Coins Count "+CoinsToDisplay);
	}
}
