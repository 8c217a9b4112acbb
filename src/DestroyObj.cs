using UnityEngine;

public class DestroyObj : MonoBehaviour
{
	public DestroyObj ()
	{
	}

	void Start(){
		Destroy (gameObject, 3.2f);
	}
}
