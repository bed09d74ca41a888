/*
 * Moves the object toward world negative x at speed units per second.
 */
using UnityEngine;

public class VerticalMovement : MonoBehaviour
{

		public float speed;

		void Update ()
		{
				gameObject.transform.Translate (-Vector3.right * Time.deltaTime * speed, Space.World);
		}
}
