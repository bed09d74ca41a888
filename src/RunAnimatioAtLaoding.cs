/*
 * Loops two independent frame animations every frame, the running figure and the loading dots,
 * each advancing its own float counter at its own speed and rounding it to pick a texture.
 */
using UnityEngine;

public class RunAnimatioAtLaoding : MonoBehaviour {

	public Texture[] runTextures;
	public Texture[] dotTextures;
	public Material playerMaterial;
	public Material dotMaterial;
	public float textureSlideCounter;
	public float dotTextureSlideCounter;
	public float runAnimationSpeed;
	public float dotAnimationSpeed;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		RunAnimation();
		LoadingDotAnimation();
	}

	void RunAnimation()
	{
		if(textureSlideCounter > runTextures.Length-1)
		{
			textureSlideCounter = 0;
		}
		playerMaterial.mainTexture = runTextures[Mathf.RoundToInt(textureSlideCounter)];
		textureSlideCounter += runAnimationSpeed * Time.deltaTime;
	}

	void LoadingDotAnimation()
	{
		// Wraps before indexing so the rounded counter never passes the last frame.
		if(dotTextureSlideCounter > dotTextures.Length-1)
		{
			dotTextureSlideCounter = 0;
		}
		dotMaterial.mainTexture = dotTextures[Mathf.RoundToInt(dotTextureSlideCounter)];
		dotTextureSlideCounter += dotAnimationSpeed * Time.deltaTime;
	}
}
