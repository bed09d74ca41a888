using UnityEngine;

/// <summary>
/// Plays the stomp and pickup effects once through this object's AudioSource.
/// </summary>
public class AudioEffect : MonoBehaviour {

	public static AudioEffect Current;
	public AudioClip enemyDead;
	public AudioClip getStar;

	void Awake () {
		Current = this;
	}

	public void PlayEnemyDead () {
		audio.PlayOneShot(enemyDead);
	}

	public void PlayGetStar () {
		audio.PlayOneShot(getStar);
	}
}
