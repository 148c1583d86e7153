/*
 * Shows a health bar on AI cars that faces the main camera, grows with camera depth, and shifts
 * from green to red as the root CarEntity loses health. Update does this only when lookAt is set,
 * and hides the bar for non-AI cars.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
	private CarEntity carEntity;
	private MeshRenderer meshRenderer;
	private float sizeReduce = 25;
	public bool lookAt;
	
	public void Awake() {
		carEntity = transform.root.GetComponent<CarEntity>();
		meshRenderer = transform.GetComponent<MeshRenderer>();
		Show();
	}

	public void Update() {
		if (meshRenderer && lookAt) {
			if (carEntity != null) {
				meshRenderer.transform.LookAt(Camera.main.transform);
				BarSize();
				BarColor();
				if (!carEntity.isIA) {
					Hide();
				}
			}
		}
	}

	public void BarSize() {
		float dist = Camera.mainCamera.transform.InverseTransformDirection(gameObject.transform.position - Camera.mainCamera.transform.position).z;
		// At a depth of 50 the scale becomes (2, 1, 2), since y is halved.
		Vector3 barSize = Vector3.one * (dist / sizeReduce);
		barSize.y /= 2;
		transform.localScale = barSize;
	}
	
	public void BarColor() { // Muda de cor dependendo do tanto de vida
		if (meshRenderer.enabled) {
			// Both channels are halved, so full health gives (0, 0.5, 0) and half health gives
			// (0.25, 0.25, 0).
			float red = (1 - (carEntity.health * 1f / carEntity.maxHealth)) / 2;
			float green =  ((carEntity.health * 1f / carEntity.maxHealth)) / 2;
			meshRenderer.material.SetColor("_Emission", new Color(red, green, 0));
			// Once the car is destroyed the bar stays hidden, because the check above skips all
			// work while the renderer is off.
			if (carEntity.isDestroyed()) {
				meshRenderer.enabled = false;
			}
		}
	}
	
	public void Show() {
		meshRenderer.enabled = true;
	}
	
	public void Hide() {
		meshRenderer.enabled = false;
	}
}
