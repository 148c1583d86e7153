/*
 * Builds the Player roster from the Inspector's playersInfo, spawns the human and AI cars at start
 * positions, and runs the pre-race intro. A second manager that wakes in the "Garage" scene copies
 * its car models and unlock sets into the existing instance, reloads upgrades and destroys itself.
 * InitializeRace spawns the cars and locks their input with freeze mode. Then either the tutorial
 * animation or InitialRoundAnimationCoroutine runs, and SkipInitialRoundAnimation can cut the
 * coroutine short; both paths unlock input again. The players array is the shared state that every
 * bulk enable, disable and EMP helper walks, skipping null slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player manager classe que inicializa os jogadores
/// </summary>
public class PlayersManager : MonoBehaviour{

	/**
	 * Armazena as informações dos veiculos, meshes, materiais, prefabs dos jogadores e IA
	 */
	[System.Serializable]
	public class CarModel{
		public string carName;
		public GameObject carPrefab;
		public CarMaterial[] carMaterial = new CarMaterial[2];		

		[System.Serializable]
		public class CarMaterial{
			public string materialName;
			public Material carBodyMaterial; //Material do carro
			public Material carGlassMaterial; //Material dos vidros
			public Texture texture;		//Imagem do paintjob	
		}
	}
	/**
	 * Armazena as informações dos jogadores, os personagens e veiculos de cada um
	 */
	[System.Serializable]
	public class PlayerInfo{
		public string playerName;
		public CarType carType;
		public int carModel;
		public PlayerAvatar avatar;
	}
	
	[System.Serializable]
	public class UnlockEquipmentSet {
		public MissionRewardType type;
		public GameObject[] equipments;
	}

	[System.Serializable]
	public class Cars {
		public CarModel[] carsModels = new CarModel[5];
	}
	
	public PlayerAvatar[] avatarList; //Todos os avatares do game
	public PlayerInfo[] playersInfo; //Informações de cada jogar
	/// <summary>
	/// Starting health for the human car; AI health is IA_BASE_HEALTH plus
	/// HEALTH_INCREMENT_PER_LEVEL per tournament round.
	/// </summary>
	public const int PLAYER_BASE_HEALTH = 300;
	public const int IA_BASE_HEALTH = 200;
	public const int HEALTH_INCREMENT_PER_LEVEL = 30;
	
	/** Jogadores disponíveis no momento */ 
	private Player[] players = new Player[11];
	
	//Faz com que a classe seja acessada em qualquer ponto do código
	public static PlayersManager instance;

	private CarEntity carEntityOnGarage;

	public static Texture[] RetrivePaintJobsTexture(CarType carType) {
		// Indexes carsModels by the CarType's numeric value, so the array order must follow the
		// enum. Null materials are skipped.
		CarModel carModel = instance.cars.carsModels[(int)carType];
		List<Texture> paintJobTextures = new List<Texture>();
		foreach(CarModel.CarMaterial material in carModel.carMaterial) {
			if(material != null) {
				paintJobTextures.Add(material.texture);
			}
		}

		return paintJobTextures.ToArray();
	}

	public Cars cars;

	public UnlockEquipmentSet[] unlockedEquipment;
	
	/// <summary>
	/// Camadas do mesh do jogador
	/// </summary>
	private Mesh[]playerMesh;
	
	/// <summary>
	/// Caso o jogador seja um personagem secundário. Ex: Carcerário.
	/// Este int descobrirá qual carro ele equipará
	/// </summary>
	private int playerCurrentModel;

	/// <summary>
	/// Guards CreatePlayerCar so only one human car is spawned; ChangePlayerCar clears it to allow
	/// a respawn.
	/// </summary>
	private bool started;

	/// <summary>
	/// Next free slot in players, advanced by AddPlayer.
	/// </summary>
	private int playersQuantity;
	
	private bool playersCreated;

	/// <summary>
	/// Retorna os jogadores
	/// </summary>
	/// <returns>jogadores</returns>
	public Player[] GetPlayers(){
		return players;
	}
	
	/// <summary>
	/// Retorna o jogador pelo índice
	/// </summary>
	/// <returns>jogador</returns>
	/// <param name="index">índice.</param>
	public Player GetPlayers(int index){
		return players [index];
	}
	
	/// <summary>
	/// Retorna o jogador 1
	/// </summary>
	/// <returns>jogador</returns>
	public Player GetPlayer(){
		// players is created with 11 slots, so this check passes and the result is null only when
		// slot 0 is empty.
		if(players.Length>0)
		return players [0];
		
		return null;
	}
	
	/// <summary>
	/// Retorna o modelo atual do carro do jogador
	/// </summary>
	/// <returns>modelo atual</returns>
	public int GetPlayerCurrentModel(){
		return playerCurrentModel;
	}
	
	/// <summary>
	/// Seta o valor do modelo do carro do prefab
	/// </summary>
	/// <param name="playerCurrentModel">modelo atual.</param>
	public void SetPlayerCurrentModel(int playerCurrentModel){
		this.playerCurrentModel = playerCurrentModel;
	}

	public bool skipAnimation;
	
	// Use this for initialization
	public void Awake(){
		if (instance == null) {
			instance = this;
					
			//instancia os players antes, para saber qual personagem o jogador escolheu
			if (!playersCreated){
				CreatePlayers();		
			}
			
		}else{
			// Runs on the duplicate manager. It first switches off the existing player car's
			// cinematic cameras, then hands over this scene's car models and unlock sets before
			// destroying itself.
			if(Application.loadedLevelName == "Garage") {
				instance.GetPlayer().GetCarEntity().GetCarCinematicCameras().Disable();
				for(int i = 0; i < cars.carsModels.Length; i++) {
					instance.cars.carsModels[i] = CloneCarModel(cars.carsModels[i]);
				}

				for(int i = 0; i < unlockedEquipment.Length; i++) {
					instance.unlockedEquipment[i] = unlockedEquipment[i];
				}
				UpgradeManager.instance.LoadSavedState();
			}
			Destroy(gameObject);
		}
	}
	/// <summary>
	/// Builds new CarModel and CarMaterial objects that still reference the same Material, Texture
	/// and prefab assets. Every carMaterial entry must be non-null, or reading its fields throws.
	/// </summary>
	public CarModel CloneCarModel(CarModel carModel) {
		CarModel newModel = new CarModel();
		newModel.carMaterial = new CarModel.CarMaterial[carModel.carMaterial.Length];
		for(int i = 0; i < carModel.carMaterial.Length; i++) {
			newModel.carMaterial[i] = new CarModel.CarMaterial();
			newModel.carMaterial[i].materialName = carModel.carMaterial[i].materialName;
			newModel.carMaterial[i].carBodyMaterial = carModel.carMaterial[i].carBodyMaterial;
			newModel.carMaterial[i].carGlassMaterial = carModel.carMaterial[i].carGlassMaterial;
			newModel.carMaterial[i].texture = carModel.carMaterial[i].texture;
		}
		newModel.carName = carModel.carName;
		newModel.carPrefab = carModel.carPrefab;
		return newModel;
	}
	
	// Use this for initialization
	public void Start(){
		
	}

	/// <summary>
	/// freezeMode true also sets each car's freezeMode; EnableAllCarsInput clears it.
	/// </summary>
	public void DisableAllCarsInput(bool freezeMode = false){
		foreach(Player player in players){
			if(player != null && player.GetCarEntity() != null) {
				player.GetCarEntity().SetInputEnabled(false);
				if(freezeMode)
					player.GetCarEntity().freezeMode = true;
			}
		}
	}
	
	public void EnableAllCarsInput(){
		foreach(Player player in players){
			if(player != null && player.GetCarEntity() != null){
				player.GetCarEntity().SetInputEnabled(true);
				player.GetCarEntity().freezeMode = false;
			}
		}
	}
	public void DisableAllCarsNitroShowdown(){
		foreach(Player player in players){
			if(player != null && player.GetCarEntity() != null){
				player.GetCarEntity().DisableNitroShowdown();			
			}
		}
	}
	
	public void EnableAllCarsNitroShowdown(){
		foreach(Player player in players){
			if(player != null && player.GetCarEntity() != null){
				player.GetCarEntity().EnableNitroShowdown();			
			}
		}
	}

	//Inicializa o circuito, carros, player, etc
	public void InitializeRace(){
		
		//o dinheiro de um round abandonado (pausa: Garage, Restart) nao passa para o proximo
		foreach(Player player in players){
			if(player != null)
				player.RestartCurrentSceneCash();
		}
		// Slot 0 is the human; slot 1 being filled is taken to mean AI opponents exist, which
		// triggers their spawn and the minimap.
		if(instance.players[0] != null){
			CreatePlayerCar();
		}
		if(instance.players[1] != null){		
			GenerateCars();
			MinimapRadar.instance.CreateMiniMap();
		}

		// Cars start locked with freeze mode and the nitro showdown on; StartRace, the intro
		// coroutine or the skip path release them.
		DisableAllCarsInput(true);
		EnableAllCarsNitroShowdown();

		if(TournamentManager.instance.isTutorial()){
			StartCoroutine(TutorialCameraAnimation.instance.TutorialAnimation(StartRace));
		}else{
			ScreenManager.instance.ShowScreen("CurrentMissions");

			GameManager.instance.SetTimeScale(0f, true);

			// Started by name so that SkipInitialRoundAnimation can stop it with StopCoroutine by
			// the same string.
			StartCoroutine("InitialRoundAnimationCoroutine");

		}

		
	}
	
	public IEnumerator InitialRoundAnimationCoroutine() {
		
		yield return new WaitForSeconds(0.1f);

		// The follow camera is off while the cinematic cameras play, and is turned back on after
		// input returns.
		CamSmoothFollow smoothFollow =  Camera.main.GetComponent<CamSmoothFollow>();
		smoothFollow.enabled = false;
		MinimapRadar.instance.isPaused = false;
		if(GetPlayer().GetCarEntity() != null) {
			

			ScreenManager.instance.ShowScreen("Get Ready Screen",false);
			GetPlayer().GetCarEntity().ActivateCinematicCameras(singleCameraDuration: 1.5f, transitionTime: 0.2f);			
			
			// The cinematic plays for 3 seconds before the GO sound, then control returns; "Get
			// Ready Screen" is hidden 1 second later.
			yield return new WaitForSeconds(3f);
			
			AudioManager.PlayInterfaceSound("Game_GO", false, false, 0.8f);
			GetPlayer().GetCarEntity().DeactivateCinematicCameras();
		}
		
		EnableAllCarsInput();
		DisableAllCarsNitroShowdown();
		MinimapRadar.instance.isPaused = false;
		if(smoothFollow != null) {
			smoothFollow.enabled = true;
		}
		
		yield return new WaitForSeconds(1f);
		ScreenManager.instance.HideScreen("Get Ready Screen");
	}
	
	public void SkipInitialRoundAnimation() {
		skipAnimation = true;
		
		// Performs the coroutine's closing steps right away, so cars, nitro showdown and camera
		// end in the same state whether or not the intro finished.
		StopCoroutine("InitialRoundAnimationCoroutine");
		
		CamSmoothFollow smoothFollow =  Camera.main.GetComponent<CamSmoothFollow>();
		smoothFollow.enabled = false;

		GetPlayer().GetCarEntity().DeactivateCinematicCameras();
		if(GetPlayers()[1] != null && GetPlayers()[1].GetCarEntity() != null)
			GetPlayers()[1].GetCarEntity().DeactivateCinematicCameras();
		
		ScreenManager.instance.HideScreen("Get Ready Screen");
		
		instance.EnableAllCarsInput();
		instance.DisableAllCarsNitroShowdown();
		MinimapRadar.instance.isPaused = false;
		
		if(smoothFollow != null) {
			smoothFollow.enabled = true;
		}
	}
	
	/// <summary>
	/// Returns true until SkipInitialRoundAnimation sets skipAnimation; the coroutine ending on its
	/// own does not change it.
	/// </summary>
	public bool IsRunningRoundAnimation() {
		return !skipAnimation;
	} 
	
	public void StartRace() {
		EnableAllCarsInput();		
	}

	//Cria um array de players
	public void CreatePlayers(){	
		// Players are added in playersInfo order, so their index matches their id and slot 0 is
		// the human.
		playersCreated = true;
		for(int i = 0; i < playersInfo.Length; i++) {
			instance.AddPlayer(new Player(i, playersInfo[i].playerName, playersInfo[i].carType, playersInfo[i].carModel, playersInfo[i].avatar));
		}
		//cria avatar do tournamentplayer conforme o mini avatar selecionado	
		int avatarId = PlayerPrefsManager.instance.GetAvatar();	
		// The saved avatar is 1-based. The default of 5 selects avatarList[4].
		instance.GetPlayer().SetAvatar(instance.avatarList[avatarId - 1]);
	}
	
	public bool needGenerate;
	public void Update(){

		if(needGenerate){
			needGenerate = false;
		}
	}
	
	
	public void ReformingCar(){
		// Hands the vertex snapshot taken in CreatePlayerCar to CarDamage2 so it can restore the
		// undamaged shape.
		instance.GetPlayer().GetCarEntity().GetComponent<CarDamage2>().ReformCar(playerMesh);
	}
	
	public void OnLevelWasLoaded(int level)	{
		if(Application.loadedLevelName == "Garage") {
			int carType = (int)instance.GetPlayer().GetCarType();
			int playerModel = instance.GetPlayerCurrentModel();
			// Re-applies the paint job chosen through SetPlayerCurrentModel when the Garage scene
			// loads.
			instance.GetPlayer().SetPaintJob(instance.cars.carsModels[carType].carMaterial[playerModel].carBodyMaterial,instance.cars.carsModels[carType].carMaterial[playerModel].carGlassMaterial);
		}
	}

	/// <summary>
	/// Adiciona novo player.
	/// </summary>
	/// <param name="player">player.</param>
	private void AddPlayer(Player player){
		// There is no bounds check, so adding more than 11 players throws.
		players[playersQuantity] = player;
		playersQuantity++;
	}
	
	private void GenerateCars() {
		// Starts at 1 to skip the human player. AI players whose big avatar equals the human's are
		// not spawned, so the character the player chose does not also race as AI.
		for(int i = 1, imax = playersQuantity; i < imax; i++) {
			if(instance.players[i].GetAvatar().bigAvatar != instance.players[0].GetAvatar().bigAvatar) {
				Vector3 position;
				Quaternion rotation;
				StartPosition.GetAvailablePosition(false, out position, out rotation);
				// A zero position means no start slot was free, and that AI gets no car.
				if(position != Vector3.zero) {
					// The tutorial always uses the enum's default car type and material 1.
					CarType type = ((TournamentManager.instance.isTutorial()) ? default(CarType) : instance.players[i].GetCarType());
					GameObject emptyCar = Instantiate(instance.cars.carsModels[(int)type].carPrefab, position, rotation) as GameObject;
					CarEntity enemieCar = emptyCar.GetComponent<CarEntity>();

					enemieCar.startPosition = position;
					enemieCar.startRotation = rotation;
					enemieCar.GetCarControl().startPosition = position;
					enemieCar.GetCarControl().startRotation = rotation;
					enemieCar.player = instance.players[i];
					emptyCar.name = "(Car) " + instance.players[i].GetPlayerName();

					enemieCar.SetInputEnabled(true);
					instance.players[i].SetCarEntity(enemieCar);

					int model = ((TournamentManager.instance.isTutorial()) ? 1 : instance.players[i].GetCarModel());
					instance.players[i].SetPaintJob(instance.cars.carsModels[(int)type].carMaterial[model].carBodyMaterial,instance.cars.carsModels[(int)type].carMaterial[model].carGlassMaterial);
					
					enemieCar.player = instance.players[i];
					enemieCar.isIA = true;

					if(TournamentManager.instance.isTutorial()) {
						enemieCar.health = IA_BASE_HEALTH;
					}
					else {
						// Example: round 3 gives 200 + 30 * 3 = 290 health, which also becomes
						// maxHealth.
						enemieCar.health = IA_BASE_HEALTH + (HEALTH_INCREMENT_PER_LEVEL * TournamentManager.instance.GetCurrentRound());
					}
					
					enemieCar.maxHealth = enemieCar.health;
				}
			}
		}
	}
	/// <summary>
	/// Destroying the car and clearing started lets CreatePlayerCar spawn the new type.
	/// </summary>
	public void ChangePlayerCar(CarType carType) {
		instance.players[0].SetCarType(carType);
		Destroy(instance.players[0].GetCarEntity().gameObject);
		CarMain.instance.playerCar = null;
		started = false;
		CreatePlayerCar();
	}
	/// <summary>
	/// The car passed in, normally the one that fired the EMP, is left out.
	/// </summary>
	public void ActivateAllPlayersEMPMesh(CarEntity excludeCar) {
		for(int i = 0; i < players.Length; i++) {
			if(players[i] != null && players[i].GetCarEntity() != excludeCar && players[i].GetCarEntity() != null) {
				players[i].GetCarEntity().ActivateReceivedEMP();
			}
		}
	}
	public void DeactivateAllPlayersEMPMesh() {
		for(int i = 0; i < players.Length; i++) {
			if(players[i] != null && players[i].GetCarEntity() != null) {
				players[i].GetCarEntity().DeactivateReceivedEMP();
			}
		}
	}
	public void CreatePlayerCar(){
		if(!started){
			started=true;
			Vector3 position;
			Quaternion rotation;
			StartPosition.GetAvailablePosition(true, out position, out rotation);
			if(position != Vector3.zero) {
				GameObject emptyCar = Instantiate(instance.cars.carsModels[(int)(players[0].GetCarType())].carPrefab,position,(rotation)) as GameObject;
				CarEntity carEntity = emptyCar.GetComponent<CarEntity>();
				carEntity.player = instance.players[0];
				emptyCar.name = "(Car) " + instance.players[0].GetPlayerName() + " (Player)";
				// Only the "Game" scene gets live input; in other scenes the car is spawned with
				// input off. Freeze mode is set in both cases.
				if(Application.loadedLevelName == "Game"){
					carEntity.SetInputEnabled(true);
				}else{
					carEntity.SetInputEnabled(false);
				}
				carEntity.freezeMode = true;
				carEntity.GetCarControl().startPosition = position;
				carEntity.GetCarControl().startRotation = rotation;
				instance.players[0].SetCarEntity(carEntity);
				
				int type = (int)instance.players[0].GetCarType();
				int model = 0;
				instance.players[0].SetPaintJob(instance.cars.carsModels[type].carMaterial[model].carBodyMaterial,instance.cars.carsModels[type].carMaterial[model].carGlassMaterial);
				
				carEntity.player = instance.players[0];
				carEntity.isIA = false;
				
				CarDamage2 carDamage = emptyCar.GetComponent<CarDamage2>();
				// Copies only the vertex arrays of each optional mesh as they are at spawn, which
				// is the undamaged state ReformingCar restores.
				playerMesh = new Mesh[carDamage.optionalMeshList.Length];
				for(int i = 0; i < carDamage.optionalMeshList.Length; i++){
					Mesh mesh = new Mesh();
					mesh.vertices = carDamage.optionalMeshList[i].mesh.vertices;
					playerMesh[i] = mesh;				
				}
				//Player começa com 300 de energia no single player
				carEntity.health = PLAYER_BASE_HEALTH;
				carEntity.maxHealth = carEntity.health;
			}
		}
	}
	
	public void FinishLevel() {
		foreach(Player player in players) {
			// Skips AI players that share the human's big avatar, since GenerateCars gave them no
			// car. Id 0 is always included.
			if(player != null && (player.GetAvatar().bigAvatar != instance.GetPlayer().GetAvatar().bigAvatar || player.GetId() == 0)) {
				if(player.GetCarEntity() != null) {
					player.GetCarEntity().FinishLevel();
				}else{
					Debug.LogError("PlayersManager não conseguiu encontrar o CarEntity do jogador");
				}
			}
		}
	}

}
