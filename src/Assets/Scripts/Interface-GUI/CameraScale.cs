/*
 * Keeps the orthographic camera's half-height at half the screen's pixel height, so one world unit
 * spans one pixel, and rechecks this every physics step.
 */
using UnityEngine;

public class CameraScale : MonoBehaviour {

    private int lastHeightMeasured;

    public void Awake() {
        UpdateCameraSize();
    }
    public void FixedUpdate() {
        UpdateCameraSize();
    }

    private void UpdateCameraSize() {
        if (lastHeightMeasured != Screen.height) {
            lastHeightMeasured = Screen.height;
            camera.orthographicSize = Screen.height / 2;
        }
    }
}
