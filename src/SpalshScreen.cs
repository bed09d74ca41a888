/*
 * Grows the logo from zero to its editor scale with an elastic tween, then loads the Home scene
 * after 2 seconds or as soon as the mouse button is held.
 */
using UnityEngine;

public class SpalshScreen : MonoBehaviour {

	private Vector3 originalScale;
	public GameObject logo;

	private void OnEnable()
	{
		originalScale = logo.transform.localScale;
		logo.transform.localScale = Vector3.zero ;}
	
	void Start()
	{
		Invoke("loadMenuLevel",2);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;  
		iTween.ScaleTo(logo,iTween.Hash("scale",originalScale,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"delay",0.2f));
	}
	
	void loadMenuLevel()
	{
		Application.LoadLevel("Home");
	}
	
	void Update()
	{
		if(Input.GetKey(KeyCode.Mouse0))
		{
			loadMenuLevel();
		}
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
