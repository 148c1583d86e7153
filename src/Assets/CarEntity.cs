/*
 * Holds the per-car game state for both the player car and AI cars: health, nitro fuel, timed
 * power-ups, damage smoke, respawn ghosting and the garage camera list, while driving physics goes
 * through the CarControl on the same object. Awake wires up components and particles, Start tags
 * colliders and registers the car with CarMain, and the first Update moves it to a start position.
 * Collisions enter through Collided, which feeds DecreaseHealth; that routine credits the other
 * car, reports mission events and destroys the car when health drops below 1. The player car
 * survives scene loads, and OnLevelWasLoaded resets per-scene state and sets input by scene name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarEntity : MonoBehaviour
{

    /// <summary>
    /// Copied into CarControl in Awake and by SetInputEnabled; Awake forces it on for AI cars.
    /// </summary>
    public bool inputEnabled = true;

    [SerializeField]
    private float carHealth;

    /// <summary>
    /// Exposed health includes bumperDefence: the getter adds it to carHealth and the setter
    /// subtracts it, so a written value reads back unchanged. With bumperDefence 1, setting 10
    /// stores 9 and reads 10; changing bumperDefence afterwards shifts the visible health by the
    /// same amount.
    /// </summary>
    public float health
    {
        get { return carHealth + bumperDefence; }
        set { carHealth = value - bumperDefence; }
    }
    public TextMesh healthTextMesh;

    public Player player;

    public bool isShieldOn;
    public bool empActive;
    public bool restartActivated;


    public Item explosiveTrigger;
    public Transform cameraViewer;

    public ParticleSystem nitroLeftParticle, nitroRightParticle;

    public bool isIA = false;

    private float currentNitro;
    private bool nitroActivated;
    private bool infiniteNitroActivated;
    public float damageMultiplier = 1f;
    private CarControl carControl;
    public float bumperDamage = 1f;
    public float bumperDefence = 1f;
    public float maxNitro = 100;
    public float maxHealth = 100;
    private List<DestroyableCarPart> destroyableCarParts;
    public Transform particleDamageHolder;
    /// <summary>
    /// Three damage smoke slots filled from particleDamageHolder's children in Awake; slots with no
    /// matching child stay null. CalculateDamageParticle uses slot 2 for light, 1 for medium and 0
    /// for heavy damage.
    /// </summary>
    private ParticleSystem[] damageParticles = new ParticleSystem[3];
    private bool isStarted;
    private Transform carParts;
    public bool freezeMode = false;
    public CarEntity destroyedCar;
    //controllers dos objetos destruidos na cena
    [System.Serializable]
    public class ObjectsDestroyed{
        public int chairsDestroyed = 0;
        public int tablesDestroyed = 0;
        public int polesDestroyed = 0;
        public int trashesDestroyed = 0;
        public int toiletDestroyed = 0;
        public int constructionDestroyed = 0;
        public int pipesDestroyed = 0;
        public int contructionHouseDestroyed = 0;
        public int fencesDestroyed = 0;
        public int cavaleteDestroyed=0;
        public int gasBombDestroyed=0;
        public int parkDestroyed=0;
        public int coneDestroyed=0;
        public int shoppingKarts=0;
        /// <summary>
        /// Zeroes every counter; called from OnLevelWasLoaded so counts cover one scene only.
        /// </summary>
        public void Clear(){
            chairsDestroyed = 0;
            tablesDestroyed = 0;
            polesDestroyed = 0;
            trashesDestroyed= 0;
            toiletDestroyed= 0;
            constructionDestroyed= 0;
            pipesDestroyed= 0;
            contructionHouseDestroyed= 0;
            fencesDestroyed= 0;
            cavaleteDestroyed=0;
            gasBombDestroyed=0;
            parkDestroyed = 0;
            coneDestroyed = 0;
            shoppingKarts = 0;
        }   
    }
    public ObjectsDestroyed objectsDestroyed = new ObjectsDestroyed();
    /// <summary>
    /// Remembers which damage slots were switched on, so OnLevelWasLoaded stops only those.
    /// </summary>
    private bool[] activeParticleDamage = new bool[3];

    /// <summary>
    /// Original material arrays saved by SetTransparencyIn, in the same order as renderers;
    /// SetTransparencyOut restores them by index.
    /// </summary>
    public List<Material[]> materials;
    public SlamType lastSlamType = SlamType.None;

    private CarCinematicCameras carCinematicCameras;

    public bool isDestroyed()
    {
        // Read from CarControl, which holds the destroyed state; works only after Awake has
        // fetched carControl.
        return carControl.isDestroyed;
    }

    public CarControl GetCarControl()
    {
        return carControl;
    }

    public CarCinematicCameras GetCarCinematicCameras() {
      return carCinematicCameras;
    }

    public void Awake()
    {
        
        if (particleDamageHolder != null)
        {
            ParticleSystem[] systems = particleDamageHolder.GetComponentsInChildren<ParticleSystem>();
            // Sized to the three slots; the loop also stops at the number of child systems found,
            // so a holder with two systems leaves slot 2 null.
            activeParticleDamage = new bool[damageParticles.Length];
            for (int i = 0; i < damageParticles.Length && i < systems.Length; i++)
            {
                damageParticles[i] = systems[i];
                activeParticleDamage[i] = false;
                // Smoke starts stopped; CalculateDamageParticle turns it on later.
                damageParticles[i].Stop();
            }
        }
        if (carPartsTransform == null)
            Debug.LogWarning("Car parts não pode ser nulo. Objeto " + gameObject.name);
        // The EMP part set starts hidden.
        if (carPartsEmp != null)
            carPartsEmp.gameObject.SetActiveRecursively(false);
        // Must come before the inputEnabled copy below, which dereferences carControl.
        carControl = gameObject.GetComponent<CarControl>();
        currentNitro = maxNitro;
        if (healthTextMesh)
        {
            healthTextMesh.text = health.ToString();
        }

        // AI cars always get input enabled, whatever the inspector value.
        if(isIA){
          inputEnabled = true;
        }
		
        carControl.inputEnabled = inputEnabled;
        // May be null when the prefab has no CarCinematicCameras child; the activate and
        // deactivate methods check for that.
        carCinematicCameras = GetComponentInChildren<CarCinematicCameras>();
        
        //Procura as cameras de Garage e armazena na Garage Camera
        FindGarageCameras();
    }

    public void Start()
    {
        // no Start: PlayersManager só marca isIA depois do Instantiate, que já rodou o Awake
        Collider[] cols = gameObject.GetComponentsInChildren<Collider>();
        // Every child collider gets the same tag as the root, IACar or Player.
        foreach(Collider col in cols){
          col.tag = isIA ? "IACar" : "Player";
        }

        // Registers with CarMain as an AI car or as the player car, only when a CarMain exists in
        // the scene.
        if (CarMain.instance != null)
        {
            if (isIA)
            {
                transform.tag = "IACar";
                CarMain.instance.AddIACar(carControl);
            }
            else
            {
                transform.tag = "Player";
                CarMain.instance.SetPlayerCar(carControl);
            }
        }          
        // Starts the self-repeating two-second stuck check.
        StartCoroutine(StopCheck());
        if (isIA)
        {
            carControl.SetAIControl();
        }
        else
        {
            // Only the player car persists across scene loads; OnLevelWasLoaded then resets its
            // per-scene state.
            DontDestroyOnLoad(gameObject);
        }
    }

    public void Unfreeze()
    {
        freezeMode = false;
    }

    public bool IsFullHealth()
    {
        // Exact float comparison on the derived health, so a value like 99.9 counts as damaged.
        return health == maxHealth;
    }

    /// <summary>
    /// Maps the four equipment types to child groups named Engine, ExoArmor, Nitro and Tires under
    /// carPartsTransform. Returns the group's direct children in transform order, or null for any
    /// other type or a missing group; an existing empty group gives an empty array.
    /// </summary>
    public GameObject[] GetCarPartsByType(EquipmentType type)
    {
        Transform parts = null;
        switch(type)
        {
            case EquipmentType.Engine:
                parts = carPartsTransform.FindChild("Engine");
                break;
            case EquipmentType.ExoArmor:
                parts = carPartsTransform.FindChild("ExoArmor");
                break;
            case EquipmentType.Nitro:
                parts = carPartsTransform.FindChild("Nitro");
                break;
            case EquipmentType.Tires:
                parts = carPartsTransform.FindChild("Tires");
                break;
        }
       

        if (parts != null)
        {
            GameObject[] partsList = new GameObject[parts.childCount];
            int i = 0;
            foreach (Transform t in parts)
            {
                partsList[i] = t.gameObject;
                i++;
            }
            return partsList;
        }
        return null;
    }


    //Carrega todas as cameras contidas no prefab do carro e armazena
    public Transform[] garageCameras;
    //Gets the transform of the garage cameras 

    public Transform[] GetGarageCameras()
    {
        return garageCameras;
    }


    //Recebe o Nome da Sessão e devolve a transform de determinado objeto
    public Transform GetCameraBySectionName(string sectionName)
    {
        // Appends the fixed suffix, so section Engine looks up Engine Camera Position.
        return GetGarageCameraByName(sectionName +" Camera Position");
    }

    //Get the transform by its Name
    public Transform GetGarageCameraByName(string name)
    {
        // Case-insensitive match on the camera object's name; returns the first hit, or null when
        // none matches. Needs garageCameras assigned, by FindGarageCameras or the inspector.
        for (int i = 0; i < garageCameras.Length; i++)
        {
            if (garageCameras[i].name.ToLower() == name.ToLower())
            {
                return garageCameras[i];
            }
        }
        return null;
    }

    public void ActivateCinematicCameras(float singleCameraDuration, float transitionTime = 0.2f)
    {
      // Activate has to run before the coroutine starts, since CinematicAnimation exits
      // immediately when not activated. The coroutine runs on this CarEntity, not on the camera
      // component.
      if (carCinematicCameras) {
        carCinematicCameras.Activate();
        StartCoroutine(carCinematicCameras.CinematicAnimation(singleCameraDuration, transitionTime));
      }
    }

    public void DeactivateCinematicCameras() {
      if (carCinematicCameras) carCinematicCameras.Disable();
    }


    /// <summary>
    /// Called by Unity after each scene load; mainly matters for the persistent player car.
    /// </summary>
    public void OnLevelWasLoaded(int level)
    {
        objectsDestroyed.Clear();
        usedItens.Clear();
        destroyedCar = null;
        currentNitro = maxNitro;
        // Stops only the damage slots that were flagged active.
        for (int i = 0; i < activeParticleDamage.Length; i++)
        {
            if (activeParticleDamage[i])
            {
                ActiveParticleDamage(i, false);
            }
        }
        if (!isIA)
        {
            // In the Garage scene the player car is halted and input is cut; in Game, input is
            // restored. Other scenes leave input as it was.
            if (Application.loadedLevelName == "Garage")
            {
                rigidbody.velocity = Vector3.zero;
                carControl.StopWheels();
                SetInputEnabled(false);
            }

            if (Application.loadedLevelName == "Game")
            {
                SetInputEnabled(true);
            }
        }
        // Undoes respawn transparency if a scene change interrupted ActiveRestartRim.
        SetTransparencyOut();
        // Floor of 10 health for the new scene: a car left at 3 comes back with 10, and a
        // destroyed car is revived.
        if (health < 10)
        {
            health = 10;
            if (carControl.isDestroyed)
                carControl.ReviveCar();
        }

        // Makes the next Update place the car at a start position.
        isStarted = false;
    }

    public void RemoveDestroyablePart(DestroyableCarPart destroyableCarPart)
    {
        // The list is created lazily by AddDestroyablePart, so it may still be null here.
        if (destroyableCarParts != null)
        {
            destroyableCarParts.Remove(destroyableCarPart);
        }
    }

    public void AddDestroyablePart(DestroyableCarPart destroyableCarPart)
    {
        // Created on first use; Collided also checks for null.
        if (destroyableCarParts == null)
        {
            destroyableCarParts = new List<DestroyableCarPart>();
        }
        destroyableCarParts.Add(destroyableCarPart);
    }

    public void AddUsedItem(Item item)
    {
        usedItens.Add(item);
    }

    public List<Item> usedItens = new List<Item>();

    public void SetInputEnabled(bool inputEnabled)
    {
        // Sets both this flag and CarControl's so the two stay equal.
        this.inputEnabled = inputEnabled;
        carControl.inputEnabled = inputEnabled;

    }
    /// <summary>
    /// Halves the collision magnitude before DecreaseHealth truncates it to an int: magnitude 25
    /// gives 12.5, so 12 health is lost.
    /// </summary>
    static double COLLISION_MAGNITUDE_MULTIPLIER = .5;

    Renderer[] renderers;
    public Transform carPartsTransform;
    public Transform carPartsEmp;
    /// <summary>
    /// Player-only ghost look for respawn. For each renderer under carPartsTransform it saves the
    /// material array, then fills every slot with a new copy of GameManager's transparency material
    /// carrying the renderer's first material texture.
    /// </summary>
    private void SetTransparencyIn()
    {
        if (!isIA)
        {
            if (carPartsTransform != null)
            {
                renderers = carPartsTransform.GetComponentsInChildren<Renderer>();
                materials = new List<Material[]>();
                foreach (Renderer renderer in renderers)
                {
                    // Every slot gets the first material's texture, even on multi-material
                    // renderers.
                    Texture originalTexture = renderer.material.mainTexture;
                    materials.Add(renderer.materials);
                    Material[] newMats = new Material[renderer.materials.Length];
                    for (int i = 0; i < renderer.materials.Length; i++)
                    {
                        newMats[i] = new Material(GameManager.instance.carTransparencyMaterial);
                        newMats[i].mainTexture = originalTexture;
                    }
                    renderer.materials = newMats;
                }
            }
        }
    }

    /// <summary>
    /// Restores the arrays saved by SetTransparencyIn by index, which relies on renderers and
    /// materials coming from the same call. Clearing renderers afterwards makes a second call do
    /// nothing.
    /// </summary>
    private void SetTransparencyOut()
    {
        if (!isIA)
        {
            if (carPartsTransform != null && renderers != null)
            {
                for (int i = 0; i < renderers.Length; i++)
                {
                    renderers[i].materials = materials[i];
                }
                materials.Clear();
            }
            renderers = null;
        }
    }

    /// <summary>
    /// Sets the _RimColor and _RimSpeed shader properties on each renderer's material under
    /// carPartsTransform; items use speed 2 while active and 0 with the normal color when they end.
    /// </summary>
    private void SetRimColor(Color color, float speed)
    {
        if (carPartsTransform != null)
        {
            Renderer[] renderers = carPartsTransform.GetComponentsInChildren<Renderer>();
            foreach (Renderer r in renderers)
            {
                r.material.SetColor("_RimColor", color);
                r.material.SetFloat("_RimSpeed", speed);
            }
        }
    }

    /// <summary>
    /// Changes only the rim speed; items raise it for their final three seconds.
    /// </summary>
    private void SetRimSpeed(float speed)
    {
        if (carPartsTransform != null)
        {
            Renderer[] renderers = carPartsTransform.GetComponentsInChildren<Renderer>();
            foreach (Renderer r in renderers)
            {
                r.material.SetFloat("_RimSpeed", speed);
            }
        }
    }

    /// <summary>
    /// Showdown mode: Update turns nitro on at random without spending fuel or boosting CarControl.
    /// </summary>
    public void EnableNitroShowdown()
    {
        nitroShowdown = true;
    }

    public void DisableNitroShowdown()
    {
        nitroShowdown = false;
        // Also turns nitro off, so the flames stop on the next Update.
        nitroActivated = false;
    }

    private bool nitroShowdown;
    public void Update()
    {
        // Runs once after Start and once after each scene load, since OnLevelWasLoaded clears
        // isStarted.
        if (!isStarted)
        {
            isStarted = true;
            GoToStartPosition();
        }

        // Freeze mode re-freezes the wheels every frame until Unfreeze clears it.
        if (freezeMode)
            carControl.FreezeWheels();

        if (nitroShowdown)
        {
            // Each frame has an 80% chance of nitro being on.
            if (Random.value < .8)
                nitroActivated = true;
            else
                nitroActivated = false;

        }

        // Runs every frame, so smoke follows speed and health continuously.
        CalculateDamageParticle();

        if (!isIA)
        {
            if (Application.loadedLevelName == "Game")
            {

                if (Input.GetButtonDown("Restart"))
                {
                    // A restart is ignored while the respawn ghost period is running.
                    if (!restartActivated)
                        RestartPosition();
                }

                if (Input.GetButton("Nitro"))
                {
                    // Holding Nitro only boosts while the rear-left wheel has forward motor input
                    // and fuel remains; otherwise nitro is switched off. ActiveNitro adds its own
                    // start threshold.
                    if (carControl.WheelRL.motorInput > 0 && currentNitro > 0)
                    {
                        ActiveNitro();
                    }
                    else
                    {
                        DesactiveNitro();
                    }
                }
                // Releasing the button always ends nitro.
                if (Input.GetButtonUp("Nitro"))
                {
                    DesactiveNitro();
                }

            }
        }

        if (nitroActivated)
        {
            // Flames start only when not already playing, and never during the respawn ghost
            // period.
            if (!nitroLeftParticle.isPlaying)
            {
                if(!restartActivated){
	                nitroLeftParticle.Play();
										nitroLeftParticle.gameObject.SetActiveRecursively(true);
										foreach (ParticleSystem ps in nitroLeftParticle.GetComponentsInChildren<ParticleSystem>())
										{
												ps.Play();
										}
                }
            }
            if (!nitroRightParticle.isPlaying)
            {
                if(!restartActivated){
	                nitroRightParticle.Play();
										nitroRightParticle.gameObject.SetActiveRecursively(true);
										foreach (ParticleSystem ps in nitroRightParticle.GetComponentsInChildren<ParticleSystem>())
										{
                    	ps.Play();
										}
                }
            }
            if (!nitroShowdown)
            {
                carControl.ActivateNitro();
            }
            // Drains 20 units per second: a full 100 lasts 5 seconds. No drain during infinite
            // nitro or showdown.
            if (!infiniteNitroActivated && !nitroShowdown)
            {
                IncreaseNitro(-20);
            }
        }
        else
        {
            // While nitro is off, CarControl's boost is cleared every frame and both flames are
            // stopped and hidden.
            carControl.DesactivateNitro();
            if (nitroLeftParticle != null && nitroLeftParticle.isPlaying)
            {
                nitroLeftParticle.Stop();
                foreach (ParticleSystem ps in nitroLeftParticle.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.Stop();
                }
                if (nitroLeftParticle.gameObject.GetComponentInChildren<LensFlare>() != null)
                    nitroLeftParticle.gameObject.GetComponentInChildren<LensFlare>().gameObject.SetActiveRecursively(false);
                // The object is hidden only once the system reports it has stopped playing.
                if (!nitroLeftParticle.isPlaying)
                {
                    nitroLeftParticle.gameObject.SetActiveRecursively(false);
                }
            }
            if (nitroRightParticle != null && nitroRightParticle.isPlaying)
            {
                nitroRightParticle.Stop();
                foreach (ParticleSystem ps in nitroRightParticle.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.Stop();
                }

                if (nitroRightParticle.gameObject.GetComponentInChildren<LensFlare>() != null)
                    nitroRightParticle.gameObject.GetComponentInChildren<LensFlare>().gameObject.SetActiveRecursively(false);
                if (!nitroRightParticle.isPlaying)
                {
                    nitroRightParticle.gameObject.SetActiveRecursively(false);
                }
            }
            // Refills 5 units per second, so an empty tank of 100 needs 2 seconds to pass the
            // 10-unit start threshold and 20 seconds to fill; an overshoot is clamped on the
            // following frame.
            if (currentNitro < maxNitro)
            {
                IncreaseNitro(5);
            }
            else
            {
                currentNitro = maxNitro;
            }
        }
    }

    public void FixedUpdate()
    {

        // Done in FixedUpdate, so the overturn timer counts fixed time steps.
        OverturnedCheck();
			
    }

    /// <summary>
    /// Starts or stops one damage slot and records its state; does nothing for a null slot. Index
    /// must be 0 to 2.
    /// </summary>
    public void ActiveParticleDamage(int index, bool active)
    {
        if (damageParticles[index] != null)
        {
            activeParticleDamage[index] = active;
            if (active)
            {
                if (!damageParticles[index].isPlaying)
                {
                    damageParticles[index].Play();
                }
            }
            else
            {
                if (damageParticles[index].isPlaying)
                {
                    damageParticles[index].Stop();
                }
            }
        }
    }

    public void IncreaseNitro(float amount)
    {
        // Amounts are per second, scaled by the frame time. Refills always apply; drains are
        // skipped under infinite nitro. Only the top is clamped, by Update.
        if (amount > 0)
        {
            currentNitro += amount * Time.deltaTime;
        }
        else
        {
            if (!infiniteNitroActivated)
            {
                currentNitro += amount * Time.deltaTime;
            }
        }
        // Only the player car updates the nitro HUD.
        if (!isIA && HealthNitro.instance != null)
        {
            HealthNitro.instance.UpdateNitro(currentNitro);
        }
    }

    public void ShowBonusCash(float currentSceneCash)
    {
        StartCoroutine(MoneyCounterGUI.instance.UpdateBonus(currentSceneCash));
    }

    /// <summary>
    /// Applies collision damage. A shield blocks all of it, though the camera shake still runs for
    /// player collisions. car is the other car, credited with the kill; it may be null.
    /// </summary>
    public void DecreaseHealth(double collisionMagnitude, bool playerCollision, CarEntity car, bool isExplosion=false, SlamType slamType = SlamType.None)
    {

        if (playerCollision) {
          CamSmoothFollow.instance.StartCrashShake((float)collisionMagnitude);
        }
			
        if (!isShieldOn)
        {
            // Damage is half the magnitude, truncated: 37 gives 18.5, so 18.
            health -= (int)(collisionMagnitude * COLLISION_MAGNITUDE_MULTIPLIER);
            // The destroyed check makes the kill branch run once, even if later hits push health
            // lower.
            if (health < 1 && !carControl.isDestroyed)
            {
                if (car != null)
                {
                    // The crediting car earns 400 scene cash and is stored in destroyedCar.
                    car.player.AddSceneCash(400);
										destroyedCar = car;
                }

                // Mission events count only when the crediting car is the player's; one kill can
                // satisfy several conditions at once, such as head-on plus nitro.
                if (car != null && !car.isIA)
                {

                    if (car.lastSlamType == SlamType.HeadOn)
                    {
                        MissionManager.EliminateEnemyWithHeadOn();
                    }
                    if (car.lastSlamType == SlamType.TBone)
                    {
                        MissionManager.EliminateEnemyWithTBone();
                    }
                    if (isExplosion)
                    {
                        MissionManager.EliminateEnemyWithExplosion();
                    }
                    if (car.nitroActivated)
                    {
                        MissionManager.EliminateEnemyWithNitro();
                    }
                    if (car.isShieldOn)
                    {
                        MissionManager.EliminateEnemyWithShield();
                    }
                    if (car.damageMultiplier > 1)
                    {
                        MissionManager.EliminateEnemyWithDD();
                    }
                    // Gear input -1 means the killer was reversing.
                    if (car.carControl.gearInput == -1)
                    {
                        MissionManager.EliminateEnemyWithReverse();
                    }
                    GameManager.instance.carsDestroyedByPlayer.Add(this);
                    MissionManager.EliminateEnemy();

                    if (AdvancedSlamGUI.instance)
                    {
                        StartCoroutine(AdvancedSlamGUI.instance.Show(SlamTypeForce.None, SlamType.Elimination, 400));
                    }
                }

                carControl.DestroyCar();
                ExplosionManager.instance.DestroyCar(transform.position);

                if (playerCollision)
                {
                    GameManager.instance.SetCarExplosionCamera();
                }
                GameManager.instance.DestroyCar(player, isIA);

                // The wreck is repainted with the last material set of its car model, using model
                // 0 in the tutorial: with four entries, index 3 is used.
                int carId = (int)((TournamentManager.instance.isTutorial()) ? 0 : player.GetCarType());
                int matIndex = PlayersManager.instance.cars.carsModels[carId].carMaterial.Length;
                player.SetPaintJob(PlayersManager.instance.cars.carsModels[carId].carMaterial[matIndex - 1].carBodyMaterial, PlayersManager.instance.cars.carsModels[carId].carMaterial[matIndex - 1].carGlassMaterial);
                
            }
            // Damage smoke and the HUD update after every unshielded hit, fatal or not.
            CalculateDamageParticle();
            UpdateHealth();
        }
    }

    public void CalculateDamageParticle()
    {
        // Smoke shows only below speed 8, and thresholds are cumulative: with maxHealth 100,
        // health 20 lights slots 2 and 1, and below 12.5 slot 0 joins. At speed 8 or above all
        // three stop.
        if (rigidbody.velocity.magnitude < 8)
        {
            if (health < maxHealth / 2)
            {
                ActiveParticleDamage(2, true);
            }
            if (health < maxHealth / 4)
            {
                ActiveParticleDamage(1, true);
            }
            if (health < maxHealth / 8)
            {
                ActiveParticleDamage(0, true);
            }
        }
        else
        {
            ActiveParticleDamage(0, false);
            ActiveParticleDamage(1, false);
            ActiveParticleDamage(2, false);
        }
    }

    public void Collided(Collision collision, float colStrength, Vector2 multiplierDamage)
    {
        // colCar is null when the object hit is not a car.
        CarEntity colCar = collision.gameObject.GetComponent<CarEntity>();
        bool playerCollision;
        if (colCar != null)
        {
            // A car-to-car hit counts as a player collision if either car is the player's; a hit
            // on anything else counts only for the player car.
            if (!isIA || !colCar.isIA)
                playerCollision = true;
            else
                playerCollision = false;
        }
        else
        {
            if (!isIA)
                playerCollision = true;
            else
                playerCollision = false;
        }
        // Magnitude is strength times both multiplier components: strength 40 with (1.5, 2) gives
        // 120, which DecreaseHealth turns into 60 damage.
        DecreaseHealth((colStrength * multiplierDamage.x) * multiplierDamage.y, playerCollision, colCar);

        if (destroyableCarParts != null)
        {
            // Each destroyable part receives the same hit, with a flag for whether this is the
            // player car.
            for (int i = 0; i < destroyableCarParts.Count; i++)
            {
                destroyableCarParts[i].Hit(collision, colStrength, !isIA);
            }
        }
    }

    public void UpdateHealth()
    {
        if (!isIA)
        {
            // Sends health as a percentage: 45 of 90 shows 50.
            HealthNitro.instance.UpdateHealth((health * 100) / maxHealth);
        }
    }

    /// <summary>
    /// Cancels every item effect flag; each timed item calls it first, so the newest item replaces
    /// any running one.
    /// </summary>
    public void ClearItens()
    {
        infiniteNitroActivated = false;
        isShieldOn = false;
        empActive = false;
        damageMultiplier = 1;
    }

    public void StopItemCoroutine()
    {
        // String names match the StartCoroutine calls below, which is what lets them be stopped by
        // name.
        StopCoroutine("ActiveInfiniteNitro");
        StopCoroutine("ActiveShield");
        StopCoroutine("ActiveDoubleDamage");
    }

    public void StartItemCoroutine(ItemType item)
    {
        switch (item)
        {
            case ItemType.InfiniteNitro:
                StartCoroutine("ActiveInfiniteNitro");
                break;
            case ItemType.Shield:
                StartCoroutine("ActiveShield");
                break;
            case ItemType.DoubleDamage:
                StartCoroutine("ActiveDoubleDamage");
                break;
        }
    }

    /// <summary>
    /// Ten seconds of infinite nitro: seven steady, then three with a faster rim pulse.
    /// </summary>
    public IEnumerator ActiveInfiniteNitro()
    {
        ClearItens();
        ActiveItem(ItemType.InfiniteNitro);
        SetRimColor(GameManager.instance.nitroRimColor, 2f);
        infiniteNitroActivated = true;
        yield return new WaitForSeconds(7);
        SetRimSpeed(10f);
        yield return new WaitForSeconds(3);
        // The rim goes back to normal only if this item is still active; if a later item cleared
        // it, that item's rim color is left in place.
        if (infiniteNitroActivated)
        {
            SetRimColor(GameManager.instance.normalRimColor, 0f);
        }
        infiniteNitroActivated = false;
        DestroyItem(ItemType.InfiniteNitro);
    }

    public void ActiveNitro()
    {
        // Starting nitro needs more than a tenth of maxNitro (above 10 of 100) unless infinite
        // nitro is on; once started, Update keeps it going until fuel or input runs out. The
        // camera effect toggles only on an actual state change.
        if (!nitroActivated)
        {
            if (currentNitro > (maxNitro / 10))
            {
                nitroActivated = true;
                CameraFxManager.instance.ActiveNitroFx();
            }
            else
            {
                if (infiniteNitroActivated)
                {
                    nitroActivated = true;
                    CameraFxManager.instance.ActiveNitroFx();
                }
            }
           
        }
    }

    public void DesactiveNitro()
    {
        if (nitroActivated)
        {
            nitroActivated = false;
            CameraFxManager.instance.DesactiveNitroFx();
        }
    }

    public void ActiveCash()
    {
        ActiveItem(ItemType.Cash);
        player.AddSceneCash(100,3);
        DestroyItem(ItemType.Cash);
    }

    public void ActiveExplosiveTrigger(Item explosiveTrigger)
    {
        // The trigger is used as soon as it is received.
        this.explosiveTrigger = explosiveTrigger;
        UseExplosiveTrigger();
    }

    public void UseExplosiveTrigger()
    {
        if (explosiveTrigger != null)
        {
            ExplosionManager.instance.ActiveExplosionTrigger(explosiveTrigger.explosionPlace, this);
            // Cleared before DestroyItem, so a second call does nothing.
            explosiveTrigger = null;
            DestroyItem(ItemType.ExplosiveTrigger);
        }
    }

    public IEnumerator ActiveShield()
    {
        ClearItens();
        SetRimColor(GameManager.instance.shieldRimColor, 2f);
        ActiveItem(ItemType.Shield);
        isShieldOn = true;
        yield return new WaitForSeconds(7);
        SetRimSpeed(15f);
        yield return new WaitForSeconds(3);
        if (isShieldOn)
        {
            SetRimColor(GameManager.instance.normalRimColor, 0f);
        }
        isShieldOn = false;
        DestroyItem(ItemType.Shield);
    }

    /// <summary>
    /// Equals the 7 + 3 seconds ActiveDoubleDamage waits.
    /// </summary>
    public const float DOUBLE_DAMAGE_TIME = 10;
    public IEnumerator ActiveDoubleDamage()
    {
        ClearItens();
        SetRimColor(GameManager.instance.doubleDamageRimColor, 2f);
        ActiveItem(ItemType.DoubleDamage);
        // While above 1, a kill by this car also reports EliminateEnemyWithDD in DecreaseHealth.
        damageMultiplier = 2;

        yield return new WaitForSeconds(7);
        SetRimSpeed(15f);

        yield return new WaitForSeconds(3);
        if (damageMultiplier == 2)
        {
            SetRimColor(GameManager.instance.normalRimColor, 0f);
        }
        damageMultiplier = 1;
        DestroyItem(ItemType.DoubleDamage);
    }

    /// <summary>
    /// Equals the 7 + 3 seconds ActiveShield waits.
    /// </summary>
    public const float SHIELD_TIME = 10;

    /// <summary>
    /// Effect on a car hit by an EMP: rim color, plus the EMP screen for EMP_TIME seconds on the
    /// player car.
    /// </summary>
    public void ActivateReceivedEMP()
    {
        SetRimColor(GameManager.instance.empRimColor, 15f);
        if (!isIA)
        {
            ScreenManager.instance.ShowScreen("EMP Screen", false, EMP_TIME);
        }
    }

    public void DeactivateReceivedEMP()
    {
        SetRimColor(GameManager.instance.normalRimColor, 0f);
    }

    public const float EMP_TIME = 5;
    /// <summary>
    /// Five seconds of EMP from this car, matching EMP_TIME: two steady, then three with a faster
    /// rim. CarMain and PlayersManager are told at the start and at the end.
    /// </summary>
    public IEnumerator ActiveEMP()
    {
        ClearItens();
        ActiveItem(ItemType.EMP);
        empActive = true;
        CarMain.instance.ActiveEMP(carControl);
        PlayersManager.instance.ActivateAllPlayersEMPMesh(this);
        yield return new WaitForSeconds(2);
        SetRimSpeed(15f);
        yield return new WaitForSeconds(3);
        PlayersManager.instance.DeactivateAllPlayersEMPMesh();
        empActive = false;
        CarMain.instance.DesactiveEMP();
        DestroyItem(ItemType.EMP);
    }

    public void DestroyItem(ItemType itemType)
    {
        // Only the player's HUD shows item names.
        if (!isIA)
            PowerUpsOverNitro.instance.HidePowerUpName(itemType.ToString());
    }

    private void ActiveItem(ItemType itemType)
    {
        if (!isIA)
        {
            // Only the four timed items show their name through PowerUpsOverNitro.
            if (itemType == ItemType.DoubleDamage || itemType == ItemType.EMP || itemType == ItemType.InfiniteNitro || itemType == ItemType.Shield)
            {

                PowerUpsOverNitro.instance.GetPowerUpName(itemType);
            }

        }
    }

    /// <summary>
    /// Samples the position, waits two seconds and, if an AI car moved less than one unit, calls
    /// its reverse routine. It then starts a fresh copy of itself, so the check repeats for the
    /// object's life; player cars just wait.
    /// </summary>
    private IEnumerator StopCheck()
    {
        Vector3 lastPosition = transform.position;

        yield return new WaitForSeconds(2);

        if (Vector3.Distance(transform.position, lastPosition) < 1)
        {
            if (isIA)
            {
                carControl.CallActiveReverse();
            }
        }
        StartCoroutine(StopCheck());
    }

    private float overturnedTimer;

    public void OverturnedCheck()
    {
        if (!isIA)
        {
            // Up vector y below -0.8 means the car is tilted more than about 143 degrees, nearly
            // upside down.
            if (transform.up.y < -.8f)
            {
                overturnedTimer += Time.deltaTime;
                // After five seconds overturned the player car respawns; leaving that pose resets
                // the timer.
                if (overturnedTimer > 5f)
                {
                    RestartPosition();
                	overturnedTimer = 0;
                }
            }
            else
            {
                overturnedTimer = 0;
            }
        }
    }
		
    /// <summary>
    /// Respawn ghost period lasting GameManager.restartTimer seconds: collisions off, transparent
    /// body, damage and nitro particles off. restartActivated blocks restarts and nitro flames
    /// meanwhile.
    /// </summary>
    public IEnumerator ActiveRestartRim()
    {
        restartActivated = true;
        AudioManager.PlayInterfaceSound("Game_Revive", false, false, .8f);
        CanCollide(false);
        SetTransparencyIn();
        ActiveParticleDamage(0, false);
        ActiveParticleDamage(1, false);
        ActiveParticleDamage(2, false);

        foreach (ParticleSystem ps in nitroLeftParticle.GetComponentsInChildren<ParticleSystem>())
        {
            ps.Stop();
        }

        foreach (ParticleSystem ps in nitroRightParticle.GetComponentsInChildren<ParticleSystem>())
        {
            ps.Stop();
        }

        if (nitroLeftParticle.gameObject.GetComponentInChildren<LensFlare>() != null)
            nitroLeftParticle.gameObject.GetComponentInChildren<LensFlare>().gameObject.SetActiveRecursively(false);
        if (nitroRightParticle.gameObject.GetComponentInChildren<LensFlare>() != null)
            nitroRightParticle.gameObject.GetComponentInChildren<LensFlare>().gameObject.SetActiveRecursively(false);

        nitroRightParticle.Stop();
        nitroLeftParticle.Stop();

        // The undo steps follow: collisions back, materials restored, then smoke re-evaluated for
        // current health and speed.
        yield return new WaitForSeconds(GameManager.instance.restartTimer);
        CanCollide(true);
        SetTransparencyOut();
        restartActivated = false;
        CalculateDamageParticle();
    }

    public void CanCollide(bool canCollide)
    {
        // Layers 10 and 14 swap: disabling moves colliders on 10 to 14, enabling moves 14 back to
        // 10; colliders on any other layer are untouched.
        int onLayer = canCollide ? 10 : 14;
        int offLayer = canCollide ? 14 : 10;
        foreach (Collider col in transform.GetComponentsInChildren<Collider>())
        {
            if (col.gameObject.layer == offLayer)
            {
                col.gameObject.layer = onLayer;
            }
        }
    }

    public void RestartPosition()
    {
            // Only in the Game scene does a respawn also reset the respawn message and start the
            // ghost period; elsewhere it only resets position.
            if (Application.loadedLevelName == "Game")
            {
                RespawnMessage.instance.time = 0f;
                StartCoroutine(ActiveRestartRim());
            }
            carControl.ResetPosition(startPosition, startRotation);
    }

    public Vector3 startPosition;
    public Quaternion startRotation;

    public void GoToStartPosition()
    {
        // Needs PlayersManager present. The player car asks StartPosition for a slot; an AI car
        // uses the startPosition and startRotation already in its fields.
        if (PlayersManager.instance)
        {
            if (!isIA)
            {
                StartPosition.GetAvailablePosition(true, out startPosition, out startRotation);
            }
            transform.position = startPosition;
            transform.rotation = startRotation;

            // Outside Game only vertical movement is allowed, with rotation frozen; in Game all
            // constraints are cleared.
            if (Application.loadedLevelName != "Game") {
                rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
            } else {
                rigidbody.constraints = RigidbodyConstraints.None;
            }
        }
    }

    public void FinishLevel()
    {
        // Moves the scene's cash into the player's total, then resets scene cash.
        player.AddCash(player.GetCurrentSceneCash());
        player.RestartCurrentSceneCash();
    }

    private void FindGarageCameras()
    {
        // Collects the children of Cameras Garage in order and disables each one's Camera, so
        // every child needs a Camera component; without that child garageCameras keeps its
        // previous value.
        Transform garageCams = this.transform.FindChild("Cameras Garage");
        if (garageCams != null)
        {
            garageCameras = new Transform[garageCams.childCount];
            for (int i = 0; i < garageCams.childCount; i++) {
                garageCameras[i] = garageCams.GetChild(i);
                garageCameras[i].camera.enabled = false;
            }
        }
    }
}
