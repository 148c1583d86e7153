using UnityEngine;

// Câmera principal do jogo: segue o carro do jogador por trás e acima, treme nas batidas e com o nitro,
// e mostra o alvo secundário (o lugar da explosão) enquanto StartCameraChange o troca
public class CamSmoothFollow : MonoBehaviour
{
	public static CamSmoothFollow instance;

	public float distance = 8f;
	public float height = 3f;
	public float distanceDamping = 3f;

	private const float MAX_CRASH_SHAKE = .5f;
	private const float CRASH_SHAKE_TIME = .5f;
	private const float NITRO_SHAKE = .05f;

	private Transform secondaryTarget;
	private bool showSecondaryTarget;
	private Vector3 followPosition;
	private float crashShake;
	private float crashShakeTime;
	private bool nitroShake;

	public void Awake()
	{
		instance = this;
	}

	public void OnEnable()
	{
		followPosition = transform.position;
	}

	public void StartCrashShake(float magnitude)
	{
		// Scaled to the strongest crash and capped: half of MAX_CRASH_STRENGTH gives 0.25,
		// anything above it gives 0.5. A new crash replaces the running shake.
		crashShake = Mathf.Clamp01(magnitude / CarControl.MAX_CRASH_STRENGTH) * MAX_CRASH_SHAKE;
		crashShakeTime = CRASH_SHAKE_TIME;
	}

	public void StartNitroShake()
	{
		nitroShake = true;
	}

	public void StopNitroShake()
	{
		nitroShake = false;
	}

	public void SetSecondaryTarget(Transform target)
	{
		secondaryTarget = target;
	}

	// chamado duas vezes: vai para o alvo secundário e volta para o carro
	public void StartCameraChange()
	{
		showSecondaryTarget = !showSecondaryTarget;
	}

	public void LateUpdate()
	{
		Transform target = null;
		if (showSecondaryTarget && secondaryTarget != null)
			target = secondaryTarget;
		else if (CarMain.instance != null && CarMain.instance.playerCar != null)
			target = CarMain.instance.playerCar.transform;
		if (target == null)
			return;

		Vector3 forward = target.forward;
		// Flattened so the camera stays behind and above however the target pitches.
		forward.y = 0;
		Vector3 wanted = target.position - forward.normalized * distance + Vector3.up * height;
		// Covers distanceDamping * deltaTime of the gap each frame: 3 * 0.02 s closes 6% of it.
		followPosition = Vector3.Lerp(followPosition, wanted, distanceDamping * Time.deltaTime);

		float shake = nitroShake ? NITRO_SHAKE : 0;
		if (crashShakeTime > 0)
		{
			// Fades linearly from crashShake to 0 over CRASH_SHAKE_TIME, on top of the nitro's
			// 0.05.
			shake += crashShake * crashShakeTime / CRASH_SHAKE_TIME;
			crashShakeTime -= Time.deltaTime;
		}
		transform.position = followPosition + new Vector3(Random.Range(-shake, shake), Random.Range(-shake, shake), Random.Range(-shake, shake));

		Vector3 look = target.position - transform.position;
		// No rotation when the camera sits on the target, where there is no direction.
		if (look != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(look);
	}
}
