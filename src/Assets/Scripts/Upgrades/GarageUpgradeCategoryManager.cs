/*
 * Moves the main camera between an overall garage view and one focused car section. FocusCarPart
 * shows the section's GUI, disables GarageCamera and tweens the camera to the section's pose.
 * Backspace or Escape tweens it back to the stored pose, then re-enables GarageCamera and clears
 * the focus. LateUpdate captures the original pose.
 */
using UnityEngine;
using System.Collections;

public class GarageUpgradeCategoryManager : MonoBehaviour {
	private GarageUpgradeCategory garageUpgradeCategory;
	private Vector3 originalCameraPosition;
	private Vector3 originalCameraEulerRotation;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape)) { 
			StartCoroutine(ReturnToOriginalCamera());
		}
	}
	
	public void FocusCarPart(GarageUpgradeCategory garageUpgradeCategory) {
		// Clicks are ignored while a section is focused, including during the 0.5 s return before
		// the field is cleared.
		if(this.garageUpgradeCategory == null) {
			this.garageUpgradeCategory = garageUpgradeCategory;
			StartCoroutine(StartCameraAnimation());
		}
	}
	
	void LateUpdate() {
		// Captures the camera pose in the first LateUpdate where the stored position is still
		// zero.
		if(originalCameraPosition == Vector3.zero) {
			originalCameraPosition = Camera.main.transform.position;
			originalCameraEulerRotation = Camera.main.transform.rotation.eulerAngles;
		}
	}
	
	public bool IsOverallCamera() {
		return garageUpgradeCategory == null;
	}
	
	public IEnumerator StartCameraAnimation() {
		if(garageUpgradeCategory.internGUI != null)
			garageUpgradeCategory.internGUI.SetActiveRecursively(true);
		
		Camera.main.GetComponent<GarageCamera>().enabled = false;
		iTween.MoveTo(Camera.main.gameObject, garageUpgradeCategory.GetCameraPosition().transform.position, .6F);
		iTween.RotateTo(Camera.main.gameObject, garageUpgradeCategory.GetCameraPosition().transform.eulerAngles, .7F);
		// The GUI starts fading in 0.4 s after the camera begins moving, while the 0.6 s move is
		// still running.
		yield return new WaitForSeconds(0.4f);
		if(garageUpgradeCategory.internGUI != null){
			iTween.FadeTo(garageUpgradeCategory.internGUI, 1, 0.5F);
		}
	}
	
	public IEnumerator ReturnToOriginalCamera() {	
		// With nothing focused, the key press does nothing.
		if(garageUpgradeCategory != null) {
			if(garageUpgradeCategory.internGUI != null) {
				iTween.FadeTo(garageUpgradeCategory.internGUI, 0, 0.3F);
			}
			
			iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", originalCameraPosition, "time", 0.5f, "easeType", "easeInQuad"));
			iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", originalCameraEulerRotation, "time", 0.5f, "easeType", "easeInQuad"));
			yield return new WaitForSeconds(0.5f);
			
			Camera.main.GetComponent<GarageCamera>().enabled = true;
			garageUpgradeCategory = null;
		}
	}
}
