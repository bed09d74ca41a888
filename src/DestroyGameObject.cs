/*
 * Removes the object once its renderer is no longer visible to any camera.
 */
using UnityEngine;

public class DestroyGameObject : MonoBehaviour {
	
	void OnBecameInvisible()
	{
		Destroy(gameObject);
	    Invoke("DestroyObj", 10);
	}
	void DestroyObj()
	{
		gameObject.SetActive(false);	
	}
	void OnBecameVisible()
	{
	}
}
