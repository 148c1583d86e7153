using UnityEngine;

public class MoveUsingButtonsAvatar : MonoBehaviour {
	public GameObject target;
	
	// Use this for initialization
	void Start () {
	}
	
	// Upates once per frame
	void Update () {
	}

	// detect when the mouse clicks the object
	void OnMouseDown() {
		if(MoveAvatarTextures2.instance.checkClicked) {
			// The direction comes from the GameObject name, so renaming the button breaks it.
			// Clearing checkClicked ignores further clicks until the move finishes.
			if(gameObject.name == "Back Avatar Button") {
				MoveAvatarTextures2.instance.checkClicked = false;
				target.SendMessage ("GoLeft");
			}
			else if(gameObject.name == "Next Avatar Button") {
				MoveAvatarTextures2.instance.checkClicked = false;
				target.SendMessage ("GoRight");
			}
		}
	}
} // class
