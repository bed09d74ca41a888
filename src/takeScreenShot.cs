using UnityEngine;

public class takeScreenShot : MonoBehaviour {
	
	string resolution;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.G))
		{
		
		// The requested size may not apply until a later frame, so the name can carry the previous
		// resolution.
		Screen.SetResolution(640,1136,false);
		resolution = Screen.width
			+ "X" + Screen.height;
		Application.CaptureScreenshot("ScreenShot-"+resolution+"-"+PlayerPrefs.GetInt("number",0)+".png");
		// The counter persists across runs so screenshot names do not repeat.
		PlayerPrefs.SetInt("number",PlayerPrefs.GetInt("number",0) +1);
		}
	}
}
