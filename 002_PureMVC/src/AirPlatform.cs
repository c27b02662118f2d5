using UnityEngine;

public class AirPlatform : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		tag = "AirPlatform";
		
		gameObject.layer = LayerMask.NameToLayer("AirPlatform");
	}
}
