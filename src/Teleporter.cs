using UnityEngine;

public class Teleporter : MonoBehaviour
{
	public GameObject Player;
	public GameObject TheCamera;
	public int destination;
	public float cameraDestination;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Bounds bounds = this.renderer.bounds;
		// Tests the renderer's bounding box against colliders on the Player layer only.
		Collider2D[] cols = Physics2D.OverlapAreaAll(bounds.min, renderer.bounds.max, 1 << LayerMask.NameToLayer("Player"));
		if(cols.Length != 0)
		{
			// Only the player's xVal is set while overlapping; the camera fields are left
			// untouched.
			Player.GetComponent<playerControl>().xVal = destination;
		}
	}
}
