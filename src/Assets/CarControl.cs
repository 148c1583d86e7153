using UnityEngine;
using System.Collections;

// Roda traseira esquerda: a força do motor que chega nela (motorInput * gearInput), > 0 só andando para frente
public class CarWheel
{
	public float motorInput;
}

// Dirige o carro pelo rigidbody: pelo Input ("Vertical", "Horizontal") ou, sob controle da IA, na direção do carro do jogador.
// Na batida entre carros calcula a força, classifica a pancada (SlamType) e chama CarEntity.Collided no carro atingido.
public class CarControl : MonoBehaviour
{
	public bool inputEnabled = true;
	public bool isDestroyed;

	public float motorInput;	// 0..1, acelerador (para frente ou em ré)
	public float brakeInput;	// 0..1, freio
	public int gearInput = 1;	// 1 para frente, -1 em ré
	public CarWheel WheelRL = new CarWheel();

	public Vector3 startPosition;
	public Quaternion startRotation;

	// parado por um EMP de outro carro (CarMain.ActiveEMP)
	[System.NonSerialized]
	public bool stoppedByEMP;

	// modelo de velocidade (metros, segundos)
	private const float ACCELERATION = 10f;
	private const float MAX_SPEED = 30f;
	private const float MAX_REVERSE_SPEED = 8f;
	private const float BRAKE_DECELERATION = 25f;
	private const float COAST_DECELERATION = 4f;
	private const float NITRO_ACCELERATION = 2f;	// multiplicadores com o nitro
	private const float NITRO_MAX_SPEED = 1.5f;
	private const float STEER_RATE = 100f;			// graus por segundo, volante todo virado
	private const float FULL_STEER_SPEED = 5f;		// abaixo disso o carro vira menos
	private const float GRIP = 6f;					// quanto da velocidade lateral some por segundo
	private const float WHEEL_RADIUS = 0.35f;
	private const float REVERSE_TIME = 1.5f;		// IA presa: tempo de ré
	private const float AI_TURN_THROTTLE = .3f;

	// batidas: força = velocidade relativa (m/s); normalizada por uma batida de frente a toda velocidade
	// Light / Heavy / Vicious nos limites .3 / .6 do som da batida (AudioManager.GetCarCrashSound)
	public const float MAX_CRASH_STRENGTH = 2 * MAX_SPEED;
	private const float MIN_SLAM_STRENGTH = 5f;
	private const float HEAVY_SLAM = .3f;
	private const float VICIOUS_SLAM = .6f;
	private const float FRONT = .7f;				// cos 45: bico / traseira do carro, ou direções paralelas
	private const float SAME_HIT_TIME = .5f;		// vários colliders do mesmo carro numa batida só
	private const float BOUNCE = .3f;
	private const float GRAVITY = 9.81f;

	private bool isAI;
	private bool nitroActivated;
	private float speed;
	private float reverseTimer;
	private Vector3 bounce;
	private CarEntity carEntity;
	private CarSounds carSounds;
	private CarEntity lastHitCar;
	private float lastHitTime;

	public void Awake()
	{
		carEntity = GetComponent<CarEntity>();
		carSounds = GetComponent<CarSounds>();
	}

	public void SetAIControl()
	{
		isAI = true;
	}

	public bool IsAI()
	{
		return isAI;
	}

	// rotação das rodas pela velocidade do carro
	public float GetRPM()
	{
		return Mathf.Abs(speed) / (2 * Mathf.PI * WHEEL_RADIUS) * 60;
	}

	public void ActivateNitro()
	{
		nitroActivated = true;
	}

	public void DesactivateNitro()
	{
		nitroActivated = false;
	}

	public void StopWheels()
	{
		motorInput = 0;
		WheelRL.motorInput = 0;
		speed = 0;
		bounce = Vector3.zero;
	}

	// segura o carro parado (freezeMode, antes da largada)
	public void FreezeWheels()
	{
		StopWheels();
		brakeInput = 1;
		if (rigidbody != null && !rigidbody.isKinematic)
			rigidbody.velocity = Vector3.zero;
	}

	public void DestroyCar()
	{
		isDestroyed = true;
		nitroActivated = false;
	}

	public void ReviveCar()
	{
		isDestroyed = false;
	}

	public void ResetPosition(Vector3 position, Quaternion rotation)
	{
		transform.position = position;
		transform.rotation = rotation;
		StopWheels();
		reverseTimer = 0;
		if (rigidbody != null)
			rigidbody.velocity = Vector3.zero;
	}

	// IA presa (CarEntity.StopCheck): dá ré por um momento
	public void CallActiveReverse()
	{
		if (isAI && inputEnabled && reverseTimer <= 0)
			reverseTimer = REVERSE_TIME;
	}

	public void FixedUpdate()
	{
		if (rigidbody == null || rigidbody.isKinematic)
			return;
		float dt = Time.deltaTime;

		float throttle = 0;
		float steer = 0;
		bool canDrive = inputEnabled && !isDestroyed && !stoppedByEMP;
		if (canDrive)
		{
			if (isAI)
				AIInput(out throttle, out steer);
			else
			{
				throttle = Input.GetAxis("Vertical");
				steer = Input.GetAxis("Horizontal");
			}
		}
		if (reverseTimer > 0)
			reverseTimer -= dt;

		Vector3 velocity = rigidbody.velocity + bounce;
		bounce = Vector3.zero;
		Vector3 forward = Flat(transform.forward);
		speed = Vector3.Dot(velocity, forward);
		Vector3 lateral = velocity - forward * speed;
		lateral.y = 0;

		// pedais: contra o movimento é freio; parado ou a favor é acelerador (ré com gearInput -1)
		motorInput = 0;
		brakeInput = canDrive ? 0 : 1;
		if (throttle > 0)
		{
			if (speed < -.5f) brakeInput = throttle;
			else { motorInput = throttle; gearInput = 1; }
		}
		else if (throttle < 0)
		{
			if (speed > .5f) brakeInput = -throttle;
			else { motorInput = -throttle; gearInput = -1; }
		}
		WheelRL.motorInput = motorInput * gearInput;

		if (motorInput > 0)
		{
			bool boost = nitroActivated && gearInput > 0;
			float maxSpeed = gearInput > 0 ? MAX_SPEED * motorInput * (boost ? NITRO_MAX_SPEED : 1) : -MAX_REVERSE_SPEED * motorInput;
			speed = Toward(speed, maxSpeed, ACCELERATION * (boost ? NITRO_ACCELERATION : 1) * dt);
		}
		else if (brakeInput > 0)
			speed = Toward(speed, 0, BRAKE_DECELERATION * brakeInput * dt);
		else
			speed = Toward(speed, 0, COAST_DECELERATION * dt);

		// volante: vira mais com velocidade, ao contrário em ré
		float yaw = steer * STEER_RATE * dt * Mathf.Clamp(speed / FULL_STEER_SPEED, -1, 1);
		if (yaw != 0)
		{
			transform.rotation = Quaternion.Euler(0, yaw, 0) * transform.rotation;
			forward = Flat(transform.forward);
		}

		// o motor não tem gravidade: jogado para cima (explosão), o carro cai de volta à altura da largada, o chão da arena
		float vy = velocity.y;
		if (vy != 0 && carEntity != null)
		{
			float height = transform.position.y - carEntity.startPosition.y;
			if (height > 0 || vy > 0)
				vy -= GRAVITY * dt;
			else
			{
				vy = 0;
				transform.position = transform.position - Vector3.up * height;
			}
		}

		rigidbody.velocity = forward * speed + lateral * Mathf.Max(0, 1 - GRIP * dt) + Vector3.up * vy;
	}

	// IA: acelera na direção do carro do jogador; presa, dá ré virando para o outro lado
	private void AIInput(out float throttle, out float steer)
	{
		throttle = 0;
		steer = 0;
		CarControl target = CarMain.instance != null ? CarMain.instance.playerCar : null;
		if (target == null || target == this || target.isDestroyed)
			return;

		Vector3 toTarget = Flat(target.transform.position - transform.position);
		float side = Vector3.Dot(Flat(transform.right), toTarget);
		float ahead = Vector3.Dot(Flat(transform.forward), toTarget);
		steer = ahead < 0 ? (side < 0 ? -1 : 1) : Mathf.Clamp(side * 2, -1, 1);
		throttle = Mathf.Max(ahead, AI_TURN_THROTTLE);	// devagar nas curvas, senão fica rodando em volta do alvo
		if (reverseTimer > 0)
		{
			throttle = -1;
			steer = -steer;
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		CarEntity other = collision.transform.GetComponent<CarEntity>();
		if (other == null && carEntity != null)
			HitObject(collision);
		if (other == null || carEntity == null || other == carEntity)
			return;
		CarControl otherControl = other.GetCarControl();
		if (isDestroyed || otherControl.isDestroyed || !inputEnabled || !otherControl.inputEnabled)
			return;
		if (other == lastHitCar && Time.time - lastHitTime < SAME_HIT_TIME)
			return;
		lastHitCar = other;
		lastHitTime = Time.time;

		float strength = collision.relativeVelocity.magnitude;
		Vector3 point = collision.contacts.Length > 0 ? collision.contacts[0].point : (transform.position + other.transform.position) / 2;

		// este carro é o atingido: a pancada é do outro (lida em CarEntity.DecreaseHealth quando ele elimina este)
		SlamType slamType = ClassifySlam(other.transform, other.rigidbody, transform, point, strength);
		other.lastSlamType = slamType;
		if (slamType != SlamType.None && !other.isIA)
			PlayerSlam(other, slamType, strength);

		carEntity.Collided(collision, strength, new Vector2(other.bumperDamage, other.damageMultiplier));

		// os dois carros se afastam: cada um leva a sua parte da velocidade de aproximação, mais o quique (no próximo FixedUpdate)
		Vector3 away = Flat(transform.position - other.transform.position);
		float closing = Vector3.Dot(other.rigidbody.velocity - rigidbody.velocity, away);
		if (closing > 0)
			bounce += away * closing * (1 + BOUNCE) * other.rigidbody.mass / (rigidbody.mass + other.rigidbody.mass);

		if (carSounds != null)
			carSounds.PlayCrashAudio(other.gameObject, Mathf.Clamp01(strength / MAX_CRASH_STRENGTH));
	}

	// um objeto solto da cena (cadeira, poste, lixeira...): leva o empurrão do carro, o que acorda os destrutíveis;
	// a peça de um ComplexDestructible batida pelo jogador entra uma vez em CarEntity.objectsDestroyed
	private void HitObject(Collision collision)
	{
		Rigidbody body = collision.rigidbody;
		if (body == null || body.isKinematic)
			return;
		body.velocity += collision.relativeVelocity * (1 + BOUNCE);

		ComplexDestructible destructible = body.transform.parent != null ? body.transform.parent.GetComponent<ComplexDestructible>() : null;
		if (carEntity.isIA || destructible == null || destructible.counted)
			return;
		destructible.counted = true;
		CarEntity.ObjectsDestroyed destroyed = carEntity.objectsDestroyed;
		switch (destructible.objectType)
		{
			case ObjectType.Chair: destroyed.chairsDestroyed++; break;
			case ObjectType.Table: destroyed.tablesDestroyed++; break;
			case ObjectType.Pole: destroyed.polesDestroyed++; break;
			case ObjectType.Construction: destroyed.constructionDestroyed++; break;
			case ObjectType.Pipes: destroyed.pipesDestroyed++; break;
			case ObjectType.CHouse: destroyed.contructionHouseDestroyed++; break;
			case ObjectType.Fences: destroyed.fencesDestroyed++; break;
			case ObjectType.Cavalete: destroyed.cavaleteDestroyed++; break;
			case ObjectType.GasBomb: destroyed.gasBombDestroyed++; break;
			case ObjectType.Park: destroyed.parkDestroyed++; break;
		}
	}

	// a pancada que o carro "hitter" deu no carro "hit": pelo lugar da batida no hitter e o ângulo entre as frentes
	private static SlamType ClassifySlam(Transform hitter, Rigidbody hitterBody, Transform hit, Vector3 point, float strength)
	{
		if (strength < MIN_SLAM_STRENGTH)
			return SlamType.None;
		Vector3 hitterForward = Flat(hitter.forward);
		Vector3 hitForward = Flat(hit.forward);
		Vector3 toPoint = Flat(point - hitter.position);
		float front = Vector3.Dot(hitterForward, toPoint);				// 1: a batida é no bico do hitter
		float hitFront = Vector3.Dot(hitForward, Flat(point - hit.position));
		float facing = Vector3.Dot(hitterForward, hitForward);			// -1: frente a frente, 1: mesma direção

		if (front > FRONT && Vector3.Dot(hitterBody.velocity, toPoint) > 1)
		{
			if (facing < -FRONT) return SlamType.HeadOn;
			if (facing > FRONT) return SlamType.HeadTail;
			return SlamType.TBone;
		}
		if (Mathf.Abs(front) <= FRONT && Mathf.Abs(hitFront) <= FRONT && Mathf.Abs(facing) > FRONT)
			return SlamType.SideSwipe;
		return SlamType.None;
	}

	private static SlamTypeForce ClassifyForce(float strength)
	{
		float force = strength / MAX_CRASH_STRENGTH;
		if (force > VICIOUS_SLAM) return SlamTypeForce.Vicious;
		if (force > HEAVY_SLAM) return SlamTypeForce.Heavy;
		return SlamTypeForce.Light;
	}

	// o jogador deu a pancada: missões, dinheiro da rodada (carros batidos) e o aviso na tela
	private void PlayerSlam(CarEntity player, SlamType slamType, float strength)
	{
		if (MissionManager.instance != null)
		{
			if (slamType == SlamType.HeadOn) MissionManager.PerformHeadOn();
			if (slamType == SlamType.TBone) MissionManager.PerformTBone();
		}

		SlamTypeForce force = ClassifyForce(strength);
		int cash = force == SlamTypeForce.Vicious ? 200 : force == SlamTypeForce.Heavy ? 100 : 50;
		player.player.AddSceneCash(cash);

		if (GUISlamControler.instance != null)
			GUISlamControler.instance.ActiveSlam(force, slamType, cash);
		else if (AdvancedSlamGUI.instance != null)
			AdvancedSlamGUI.instance.StartCoroutine(AdvancedSlamGUI.instance.Show(force, slamType, cash));
	}

	private static Vector3 Flat(Vector3 v)
	{
		v.y = 0;
		return v.normalized;
	}

	private static float Toward(float current, float target, float maxDelta)
	{
		if (Mathf.Abs(target - current) <= maxDelta)
			return target;
		return current + (target > current ? maxDelta : -maxDelta);
	}
}
