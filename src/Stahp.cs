using UnityEngine;

public class Stahp : MonoBehaviour
{
	/// <summary>
	/// Only a field is declared here; this class holds no logic of its own.
	/// </summary>
	public bool PushLeft;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
