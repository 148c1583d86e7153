using System;
using UnityEngine;

/// <summary>
/// Jogador (humano ou IA): personagem, carro, carteira e dinheiro da rodada.
/// O jogador 0 é o humano; os outros são IA.
/// </summary>
public class Player : IComparable {

	/// <summary>
	/// Preço de reparo por ponto de vida perdido
	/// </summary>
	public const float REPAIR_PRICE_PER_HEALTH = 2f;

	private int id;
	private string playerName;
	private CarType carType;
	private int carModel;
	private PlayerAvatar avatar;
	private CarEntity carEntity;
	private CarUpgrades carUpgrades;

	private float currentSceneCash;
	private float roundTime;
	private float globalHighScore;

	/// <summary>
	/// Dinheiro da rodada separado: x carros destruídos, y objetos destruídos, z bônus de explosão, w dinheiro encontrado
	/// </summary>
	public Vector4 sliptSceneCash;

	/// <summary>
	/// Quantidade de pinturas disponíveis
	/// </summary>
	public int paintJobsAvaliable {
		get { return PlayerPrefsManager.instance.GetPaintJobAvailable(); }
	}

	public Player(int id, string playerName, CarType carType, int carModel, PlayerAvatar avatar) {
		this.id = id;
		this.playerName = playerName;
		this.carType = carType;
		this.carModel = carModel;
		this.avatar = avatar;
		carUpgrades = new CarUpgrades(this);
	}

	public int GetId() {
		return id;
	}

	public bool IsIA() {
		return id != 0;
	}

	public string GetPlayerName() {
		return playerName;
	}

	public void SetPlayerName(string playerName) {
		this.playerName = playerName;
	}

	public CarType GetCarType() {
		return carType;
	}

	public void SetCarType(CarType carType) {
		this.carType = carType;
	}

	public int GetCarModel() {
		return carModel;
	}

	public PlayerAvatar GetAvatar() {
		return avatar;
	}

	public void SetAvatar(PlayerAvatar avatar) {
		this.avatar = avatar;
	}

	public CarEntity GetCarEntity() {
		return carEntity;
	}

	public void SetCarEntity(CarEntity carEntity) {
		this.carEntity = carEntity;
	}

	public CarUpgrades GetCarUpgrades() {
		return carUpgrades;
	}

	/// <summary>
	/// Pinta o carro: em cada CarPart (Body, Hood, TailGate) o primeiro material é a pintura, os outros são os vidros
	/// </summary>
	public void SetPaintJob(Material body, Material glass) {
		if (carEntity == null) return;
		foreach (CarPart part in carEntity.GetComponentsInChildren<CarPart>()) {
			Renderer r = part.renderer;
			if (r == null) continue;
			Material[] mats = new Material[r.materials.Length];
			for (int i = 0; i < mats.Length; i++) {
				mats[i] = (i == 0) ? body : glass;
			}
			r.materials = mats;
		}
	}

	// Carteira, guardada no PlayerPrefs
	public float GetCash() {
		return PlayerPrefsManager.instance.GetCash();
	}

	public void SetCash(float cash) {
		PlayerPrefsManager.instance.SaveCash(cash);
	}

	// a carteira é só do jogador: o dinheiro da rodada da IA não entra nela
	public void AddCash(float cash) {
		if (IsIA()) return;
		SetCash(GetCash() + cash);
	}

	public void SpendCash(float cash) {
		SetCash(GetCash() - cash);
	}

	// Dinheiro da rodada
	public float GetCurrentSceneCash() {
		return currentSceneCash;
	}

	public void SetCurrentSceneCash(float cash) {
		currentSceneCash = cash;
	}

	public void RestartCurrentSceneCash() {
		currentSceneCash = 0;
		sliptSceneCash = Vector4.zero;
	}

	/// <summary>
	/// Soma dinheiro na rodada. category: 0 carros destruídos, 1 objetos destruídos, 2 bônus de explosão, 3 dinheiro encontrado
	/// </summary>
	public void AddSceneCash(float cash, int category = 0) {
		currentSceneCash += cash;
		switch (category) {
		case 0: sliptSceneCash.x += cash; break;
		case 1: sliptSceneCash.y += cash; break;
		case 2: sliptSceneCash.z += cash; break;
		case 3: sliptSceneCash.w += cash; break;
		}
		if (!IsIA()) {
			if (carEntity != null && MoneyCounterGUI.instance != null) {
				carEntity.ShowBonusCash(cash);
			}
			if (MissionManager.instance != null) {
				MissionManager.EarnMoneyMission(currentSceneCash);
			}
		}
	}

	public float GetRoundTime() {
		return roundTime;
	}

	public void SetRoundTime(float roundTime) {
		this.roundTime = roundTime;
	}

	public float GetGlobalHighScore() {
		return globalHighScore;
	}

	public void SetGlobalHighScore(float globalHighScore) {
		this.globalHighScore = globalHighScore;
	}

	/// <summary>
	/// Preço do reparo: a vida que falta ao carro
	/// </summary>
	public float GetDamage() {
		if (carEntity == null) return 0;
		return Mathf.Max(0, carEntity.maxHealth - carEntity.health) * REPAIR_PRICE_PER_HEALTH;
	}

	/// <summary>
	/// Ordena pelo dinheiro da rodada (crescente); no empate o id maior vem antes, e o rank (Sort e Reverse) fica o mesmo a cada chamada
	/// </summary>
	public int CompareTo(object obj) {
		Player other = obj as Player;
		int c = currentSceneCash.CompareTo(other.currentSceneCash);
		return c != 0 ? c : other.id.CompareTo(id);
	}
}
