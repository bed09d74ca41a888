/*
 * Keeps the coin total in PlayerPrefs under TotalCoins, writing each change straight to storage
 * and then showing it on the text mesh if one is set. The value read at Start lets
 * InGameFinalCoins roll the total back to it.
 */
using UnityEngine;

public class Totalcoins : MonoBehaviour {

	public TextMesh totalCoinsTxt;
	public static Totalcoins Static;
	public static int totalCoins = 0;
	private int totalCoinsAtStart;

	// Use this for initialization
	void Start () {
		totalCoinsAtStart = PlayerPrefs.GetInt("TotalCoins",0);
		Static = this;
		UpdateCoins();
	}

	public void UpdateCoins()
	{
		if(totalCoinsTxt ==null)
			return;

		totalCoinsTxt.text = PlayerPrefs.GetInt("TotalCoins",0).ToString();
	}

	public void AddCoins(int coinsToAdd)
	{
		PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins",0)+coinsToAdd));
		UpdateCoins();
	}

	public void subtractCoins(int coinsToMinus)
	{
		PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins",0)-coinsToMinus));
		UpdateCoins();
	}
	public int getCoinCount()
	{
		return PlayerPrefs.GetInt("TotalCoins",0);
	}
	public void InGameFinalCoins()
	{
		PlayerPrefs.SetInt("TotalCoins", totalCoinsAtStart);
		UpdateCoins();
	}
	
	// Update is called once per frame
	void Update () {
		// Keyboard shortcuts: P adds 10000 coins and Q erases all saved preferences.
		if(Input.GetKeyDown(KeyCode.P))
		{
			AddCoins(10000);
		}
		if(Input.GetKeyDown(KeyCode.Q))
		{
			PlayerPrefs.DeleteAll();
		}
	}
}
