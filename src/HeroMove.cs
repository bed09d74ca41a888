using UnityEngine;

/// <summary>
/// Both methods are empty, so this component has no effect yet.
/// </summary>
public class HeroMove : MonoBehaviour {
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
}
