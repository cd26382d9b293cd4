/*
 * Moves this object sideways on each physics step from the arrow keys and drives its walking and
 * facing animation. The x position is kept as an integer in thousandths of a unit. Input counts
 * only when no PlayerInteract showed text in this step or the last one, and the camera's menu is
 * "Game".
 */
using UnityEngine;

public class playerControl : MonoBehaviour {
	public int playerSpeed = 100;
	public int xVal;  
	public Animator anim;
	bool noTextUp = true;
	public bool Controlling;
	bool noTextUpThen;
	
	void Start() {
		anim = GetComponent<Animator>();
	}

	void FixedUpdate() {
		// Keeps last step's result, so walking resumes one step after text closes.
		noTextUpThen = noTextUp;
		noTextUp = true;
		Object[] allObjects = FindObjectsOfType(typeof(GameObject));
		foreach (GameObject go in allObjects) {
			if (go.GetComponent<PlayerInteract>() != null) {
				if (go.GetComponent<PlayerInteract>().textUp == true) {
				noTextUp = false;
				}
			}
		}
		anim.SetBool("walking", false);
		if (noTextUp && noTextUpThen && GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<playerFollow>().currentMenu == "Game") {
			if (Input.GetKey(KeyCode.RightArrow)) {
				xVal += playerSpeed;
				anim.SetBool("walking", true);
				anim.SetBool("leftFlip", false);
			}
		
			if (Input.GetKey(KeyCode.LeftArrow)) {
				xVal -= playerSpeed;
				anim.SetBool("walking", true);
				anim.SetBool("leftFlip", true);
			}
		}
		{
			Collider2D[] hitCollider = Physics2D.OverlapAreaAll(GetComponent<Renderer>().bounds.min, GetComponent<Renderer>().bounds.max, 1<<LayerMask.NameToLayer("NoGo"));
			// Only the first overlapping collider's Stahp decides the push direction.
			if (hitCollider.Length != 0) {
				anim.SetBool("walking", false);
				if (hitCollider[0].GetComponent<Stahp>().PushLeft == true) {
					xVal -= playerSpeed;
				}
				else {
					xVal += playerSpeed;
				}
			}
			// With the default playerSpeed of 100, each held step moves 0.1 units.
			transform.position = new Vector3(xVal/1000f, transform.position.y, transform.position.z);
		}
	}
}
