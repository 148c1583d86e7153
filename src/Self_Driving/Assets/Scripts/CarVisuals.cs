using UnityEngine;

// Marca quando o carro derrapa: curva fechada em velocidade ou freada forte (CarSounds toca o som da derrapagem)
public class CarVisuals : MonoBehaviour {

	public bool skidmarking;

	private const float SKID_LATERAL_ACCELERATION = 15f;	// m/s², velocidade * giro
	private const float SKID_BRAKE_SPEED = 5f;

	private CarControl carControl;
	private float lastYaw;

	public void Awake() {
		carControl = gameObject.GetComponent<CarControl>();
		lastYaw = transform.eulerAngles.y;
	}

	public void Update() {
		float yaw = transform.eulerAngles.y;
		float turn = Mathf.Abs(yaw - lastYaw);
		if (turn > 180) turn = 360 - turn;
		lastYaw = yaw;
		if (rigidbody == null || Time.deltaTime <= 0) {
			return;
		}
		float speed = rigidbody.velocity.magnitude;
		float lateralAcceleration = speed * turn * Mathf.Deg2Rad / Time.deltaTime;
		bool braking = carControl != null && carControl.brakeInput > .5f && speed > SKID_BRAKE_SPEED;
		skidmarking = lateralAcceleration > SKID_LATERAL_ACCELERATION || braking;
	}
}
