/*
 * Destroys the object it is attached to 3.2 seconds after Start.
 */
using UnityEngine;

public class DestroyObj : MonoBehaviour
{
	void Start(){
		Destroy (gameObject, 3.2f);
	}
}
