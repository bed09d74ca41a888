/*
 * Holds the player's and enemies' clips and plays each one once, with PlayOneShot, through the
 * AudioSource on the same object, which must be present. Awake stores the instance in Static, and
 * the last instance awoken replaces any earlier one.
 */
using UnityEngine;

/// <summary>
/// Plays the player's and enemies' sounds once through this object's AudioSource.
/// </summary>
public class SoundController : MonoBehaviour {

	public static SoundController Static;
	public AudioClip hurt;
	public AudioClip singleJump;
	public AudioClip end;
	public AudioClip attack1;
	public AudioClip weaponThrow;
	public AudioClip gameOver;
	public AudioClip coinHit;
	public AudioClip pickUp;

	void Awake () {
		Static = this;
	}

	public void Playhurt () {
		audio.PlayOneShot(hurt);
	}

	public void PlaySingleJumpSound () {
		audio.PlayOneShot(singleJump);
	}

	public void playEndSound () {
		audio.PlayOneShot(end);
	}

	public void PlayAttack1 () {
		audio.PlayOneShot(attack1);
	}

	public void playWeaponThrow () {
		audio.PlayOneShot(weaponThrow);
	}

	public void playGameOverSound () {
		audio.PlayOneShot(gameOver);
	}

	public void playCoinHit () {
		audio.PlayOneShot(coinHit);
	}

	public void playPickUp () {
		audio.PlayOneShot(pickUp);
	}
}
