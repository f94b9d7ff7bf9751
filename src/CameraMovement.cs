using UnityEngine;

public class CameraMovement : MonoBehaviour 
{
	/// <summary>
	/// The camera follows this object's x, 2.5 units behind, with y fixed at 0 and z at -500.
	/// </summary>
	public GameObject target;

	// Update is called once per frame
	void Update () 
	{
		transform.position = new Vector3(target.transform.position.x-2.5f, 0, -500);
	}
}
