/*
 * Arrow buttons for the mission list. Hovering swaps the button texture. A click, only while
 * MissionScreen's checkClicked lock is free, clears the lock and sends GoLeft or GoRight to target
 * by name.
 */
using UnityEngine;

public class MoveUsingButtonsMissions : MonoBehaviour {
																		
	public Texture selectedTex, unselectedTex;
    public GameObject target;

    private void Start () {
	}
	
	private void Update () {
 
	}
	
	private void OnMouseOver() {
	  this.guiTexture.texture = selectedTex;
	}
	
	private void OnMouseExit() {
	  this.guiTexture.texture = unselectedTex;
	}
	
	/// <summary>
	/// Button identity comes from the GameObject name: Down sends GoLeft for the next mission, and
	/// Up sends GoRight for the previous one; any other name does nothing.
	/// </summary>
	private void OnMouseDown() {
        if (MissionScreen.instance.checkClicked)
        {
            if (this.gameObject.name == "button_arrow_mission_Down")
            {
                MissionScreen.instance.checkClicked = false;
                target.SendMessage("GoLeft");
            }
            else if (this.gameObject.name == "button_arrow_mission_Up")
            {
                MissionScreen.instance.checkClicked = false;
                target.SendMessage("GoRight");
            }
        }
	}
}
