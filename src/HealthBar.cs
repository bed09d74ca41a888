/*
 * Maps a health value to the _OffSetX float of this object's material, which a coroutine writes at
 * the end of the frame.
 */
using UnityEngine;
using System.Collections;
public class HealthBar : MonoBehaviour {
    public int life = 100;
    void Awake() {
    }
    public void SetHealth(int life) {
        if (life >= 0) { 

        }
        StartCoroutine(SetHealthCoroutine(life));

    }
    void Update() {
    }
    IEnumerator SetHealthCoroutine(int life) {
        yield return new WaitForEndOfFrame();

        // Example: life 100 gives hpValue 82, then uvValue 0.82.
        float hpValue = 1f * life * (120-38) / 100f;
        float uvValue = hpValue / 100;

        GetComponent<Renderer>().material.SetFloat("_OffSetX", uvValue);
    }
}
