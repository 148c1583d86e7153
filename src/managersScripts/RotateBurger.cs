/*
 * Swings the object about its z axis. Start tilts it 40° back, then iTween adds 80° over 5 seconds
 * in ping-pong with sine easing, between −40° and +40°.
 */
using UnityEngine;

public class RotateBurger : MonoBehaviour {

	public float speed;
	public float lowerAngle;
	public float higherAngle;
	public bool increaseRotation;

	// Use this for initialization
	void Start () {
		increaseRotation = false;

		Vector3 vec = new Vector3(0, 0, 80);
		this.transform.localEulerAngles =  new Vector3(this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, this.transform.localEulerAngles.z-40);
		iTween.RotateAdd(this.gameObject,iTween.Hash("amount",vec, "time", 5, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.easeInOutSine));
	}

	void Update () {
	}
}
