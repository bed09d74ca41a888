using UnityEngine;

/// <summary>
/// The in-game HUD: buttons that request the player's actions, the score, coins and kills texts, the
/// health bar, blood marks and the game-over screen.
/// </summary>
public class InGameUI : MonoBehaviour {

	public static InGameUI staticInstance;
	public int kills;
	public int score;
	public int coins;
	public int InGameKills;
	public bool isSwordAttack;
	public bool isShurikenAttack;
	public bool isKunaiAttack;
	public bool isJump;
	public TextMesh scoreTxt;
	public TextMesh coinsTxt;
	public TextMesh killsTxt;
	public HealthBar healthBar;
	public GameObject bloodMarks;
	public GameObject gameOver;

	void Awake () {
		staticInstance = this;
	}

	// Update is called once per frame
	void Update () {
		scoreTxt.text = score.ToString();
		coinsTxt.text = coins.ToString();
		killsTxt.text = kills.ToString();
	}

	// The buttons only request; PlayerController acts on the requests and clears them.
	void OnGUI () {
		if(GUI.Button(new Rect(10,10,100,50),"Jump"))
			isJump = true;
		if(GUI.Button(new Rect(120,10,100,50),"Sword"))
			isSwordAttack = true;
		if(GUI.Button(new Rect(230,10,100,50),"Shuriken"))
			isShurikenAttack = true;
		if(GUI.Button(new Rect(340,10,100,50),"Kunai"))
			isKunaiAttack = true;
	}

	public void PunchScaleForKills () {
		iTween.PunchScale(killsTxt.gameObject,iTween.Hash("amount",new Vector3(1,1,1),"time",0.5f));
	}

	public void UpdateHealth () {
		healthBar.SetHealth((int)PlayerController.playerHealthCount);
	}

	public void showBloodMarks () {
		bloodMarks.SetActive(true);
		Invoke("hideBloodMarks",0.5f);
	}

	void hideBloodMarks () {
		bloodMarks.SetActive(false);
	}

	// The run's coins join the saved total kept by the HUD's Totalcoins.
	public void GameEnd () {
		gameOver.SetActive(true);
		Totalcoins.Static.AddCoins(coins);
	}
}
