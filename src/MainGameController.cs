using UnityEngine;

/// <summary>
/// Totals collected from hearts and stars.
/// </summary>
public class MainGameController : MonoBehaviour {

	public static int TotalHealthStat;
	public static int TotalStarScore;
}
