using UnityEngine;

/// <summary>
/// Holds the game's time scale; below 1 the player stands still.
/// </summary>
public class GameController : MonoBehaviour {

	public float TimeScale = 1;
}
