/*
 * Shows textString as a label across the middle of the screen when Up is pressed in the game while
 * a Player-layer collider overlaps this object's renderer box; the next Up hides it.
 */
using UnityEngine;

public class PlayerInteract : MonoBehaviour
{
	public bool textUp;
	public string textString;

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.UpArrow) && GameObject.FindGameObjectWithTag("MainCamera").GetComponent<playerFollow>().currentMenu == "Game")
		{
			if(textUp)
			{
				textUp = false;
			}
			else
			{
				Bounds bounds = this.renderer.bounds;
				Collider2D[] cols = Physics2D.OverlapAreaAll(bounds.min, bounds.max, 1 << LayerMask.NameToLayer("Player"));
				textUp = cols.Length != 0;
			}
		}
	}

	void OnGUI()
	{
		if(textUp)
		{
			GUI.Label(new Rect(100, Screen.height/2, Screen.width - 200, Screen.height/4), textString);
		}
	}
}
