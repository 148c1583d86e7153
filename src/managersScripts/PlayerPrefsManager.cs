/*
 * Stores the game's saved progress in Unity PlayerPrefs behind one scene instance: avatar,
 * language, cash, round results, missions, reputation and per-equipment-type state. Equipment keys
 * are built as the EquipmentType name plus a suffix constant. The "equipped" and "unlock" keys
 * hold a single int. The "obtained" and "newElement" keys, and the winners key, hold
 * comma-separated lists that the private helpers parse, append to and rebuild. Awake sets the
 * static instance and writes defaults for any missing key, so other scripts must not call in
 * through instance before this object has awoken.
 */
using UnityEngine;
using System;
using System.Globalization;

public class PlayerPrefsManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake with no check for an existing instance, so the most recently awoken
	/// manager wins.
	/// </summary>
	public static PlayerPrefsManager instance;
	public const string UNLOCK = "unlock";
	public const string OBTAINED = "obtained";
	public const string NEW_ELEMENT = "newElement";
	public const string EQUIPPED = "equipped";
	public const string CASH = "cash";
	public const string ROUND = "round";
	public const string AVATAR = "avatar";
	public const string WINNERS = "winners";
	public const string LANGUAGE = "language";
	public const string TRIGGER_AVAILABLE = "trigger";
	
	// Use this for initialization
	public void Awake () 
	{
		instance = this;	
		SetDefaultPlayerPrefs();
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public int GetAvatar(){
		// Falls back to 5 when no avatar was saved; PlayersManager.CreatePlayers treats this value
		// as 1-based and reads avatarList[avatarId - 1].
		return PlayerPrefs.GetInt(AVATAR,5);
	}
	public void SetAvatar(int avatar){
		PlayerPrefs.SetInt(AVATAR,avatar);
	}

	public int GetLanguage(){
		if(PlayerPrefs.HasKey(LANGUAGE)){
			return PlayerPrefs.GetInt(LANGUAGE);
		}
		return 0;
	}
	public void SetLanguage(int language){
		PlayerPrefs.SetInt(LANGUAGE,language);
	}

	/// <summary>
	/// Returns every stage listed under the type's "obtained" key, or an empty array when the key
	/// is absent. Empty fields become 0, so the default value ",0" written by SetDefaultPlayerPrefs
	/// reads back as [0, 0].
	/// </summary>
	public int[] GetObtainedEquipmentsByType(EquipmentType type){
		
		string key = type.ToString() + OBTAINED;
		if(PlayerPrefs.HasKey(key)){
			string obtainedStage = PlayerPrefs.GetString(key);			
			string[] obtField = obtainedStage.Split(',');			
			
			int[]obtained = new int[obtField.Length];
			for (int i = 0; i < obtField.Length; i++) {							
				// A blank field comes from a leading comma, such as the one AddObtainedEquipment
				// writes; skipping it leaves that slot at 0 instead of making Convert throw.
				if (obtField[i]!=string.Empty){
					obtained[i] = System.Convert.ToInt32(obtField[i]);
				}
			}
			return obtained;
		}
		return new int[0];
	}

	public int GetEquipmentEquippedByType(EquipmentType type){
		string key = type.ToString() + EQUIPPED;
		if(PlayerPrefs.HasKey(key)){
			return (PlayerPrefs.GetInt(key));
		}
		return 0;
	}
	/// <summary>
	/// Does a linear search of the parsed obtained list. Stage 0 therefore counts as bought for
	/// every type once the defaults exist.
	/// </summary>
	public bool IsEquipmentBuyed(EquipmentType type,int equipmentStage){		
		int[] obtaineds = GetObtainedEquipmentsByType(type);
		foreach (int i in obtaineds) {
			if (i==equipmentStage)
				return true;
		}
		return false;
	}
	/// <summary>
	/// Drops the first entry equal to the stage from the type's "newElement" list and writes the
	/// list back. Example: "1,2,3" with stage 2 becomes ["1", null, "3"], which ToStringFormat
	/// joins to "1,3". An absent key or an empty list is left untouched.
	/// </summary>
	public void RemoveNewElement(EquipmentType type, int stage){
		string key = type.ToString() + NEW_ELEMENT;
		if(PlayerPrefs.HasKey(key)){
			string newElementStage = PlayerPrefs.GetString(key);	

			if (newElementStage != string.Empty )
			{
				string[] newElementField = newElementStage.Split(',');
				for (int i = 0; i < newElementField.Length; i++) {							
					print ( newElementField[i] + "-> " + stage);
					if (newElementField[i]== stage.ToString())
					{
						print ( newElementField[i] + " removido");
						// Null marks the removed slot; the string overload of ToStringFormat skips
						// nulls when it rejoins the list.
						newElementField[i] = null;
						break;
					}						
				}
				newElementStage = ToStringFormat(newElementField);			
				AddToPlayerPrefs(key,newElementStage);
			}
		}
	}
	/// <summary>
	/// Adds the stage to the type's "newElement" list; AddToExistingKey ignores it if it is already
	/// there.
	/// </summary>
	public void SetNewElements(EquipmentType type, int equipmentStage){
		string key = type.ToString() + NEW_ELEMENT;
		AddToExistingKey(key,equipmentStage);
	}
	/// <summary>
	/// Parses the winners list into player ids. Returns null, not an empty array, when the key is
	/// missing or holds an empty string, so callers must check for null.
	/// </summary>
	public int[] GetWinners(){
		if(PlayerPrefs.HasKey(WINNERS)){
			string playersId = PlayerPrefs.GetString(WINNERS);
			if (playersId != string.Empty ) {
				string[] playersIdField = playersId .Split(',');			
				int[]obtained = new int[playersIdField .Length];
				for (int i = 0; i < playersIdField.Length; i++) {							
					obtained[i] = int.Parse(playersIdField[i]);
				}
				return obtained;
			}else{
				Debug.LogWarning("PlayerPrefsManager {GetWinners} Não foi possível identificar o conteudo do playerPrefs com chave " + WINNERS );
			}
		}
		return null;
	}
	/// <summary>
	/// Appends the winner id only if it is not already stored, so each id appears at most once.
	/// </summary>
	public void SetWinners(int winner){
		AddToExistingKey(WINNERS, winner);
	}
	/// <summary>
	/// Reads the same key as GetAvailable but defaults to 0 rather than 1. The two agree only once
	/// SetDefaultPlayerPrefs has written the key.
	/// </summary>
	public int GetUnlocked(EquipmentType type){
		return PlayerPrefs.GetInt(type.ToString() + UNLOCK);
	}
	/// <summary>
	/// Unlike GetObtainedEquipmentsByType, this can return null.
	/// </summary>
	public int[] GetNewElements(EquipmentType type){
		return GetEquipmentByState(NEW_ELEMENT,type);
	}

	/// <summary>
	/// Overwrites the single equipped stage for the type and saves at once.
	/// </summary>
	public void AddEquipmentEquipped(EquipmentType type, int equipmentStage){		
		Debug.LogWarning("Objeto equipado: " + type.ToString()+ "equipped" + " -> " + equipmentStage);
		AddToPlayerPrefs(type.ToString() + EQUIPPED,equipmentStage);
	}
	/// <summary>
	/// Appends the stage to the type's obtained list only when it is not already present. An absent
	/// key reads as "", so the first append stores ",stage" with a leading comma.
	/// </summary>
	public void AddObtainedEquipment(EquipmentType type, int equipmentStage){
		Debug.LogWarning("Objeto comprado: " + type.ToString()+ "obtained" + " -> " + equipmentStage);

		if(!IsEquipmentBuyed(type, equipmentStage)){
			string value = PlayerPrefs.GetString(type.ToString() + OBTAINED);
			value += "," + equipmentStage;
			AddToPlayerPrefs(type.ToString() + OBTAINED,value);
		}
	}
	/// <summary>
	/// The unlock key holds one int, so each call replaces the previous value; it does not add to a
	/// set.
	/// </summary>
	public void AddUnlockedEquipment(EquipmentType type, int equipmentStage){
		Debug.LogWarning("Objeto desbloqueado: " + type.ToString()+ "unlock" + " -> " + equipmentStage);
		AddToPlayerPrefs(type.ToString() + UNLOCK,equipmentStage);
	}
	/// <summary>
	/// Aumenta quantidade de carros disponibilisados para uso ao coletar novo objeto
	/// </summary>
	public void IncreaseCarsAvailable(){
		// Marks the current count as a new element, then raises the count by one. Example: count 1
		// marks car 1 as new and stores 2; once the count reaches 5 the guard stops any further
		// increase.
		if (GetCarsAvailable()<=4){
			SetNewElements(EquipmentType.Car,GetCarsAvailable());
			// Concatenating the enum with a string uses the enum's name, so this key matches
			// type.ToString() + UNLOCK used elsewhere.
			AddToPlayerPrefs(EquipmentType.Car + UNLOCK,GetCarsAvailable() + 1);
		}
		
	}
	
	/// <summary>
	/// Recupera os carros disponibilisados
	/// </summary>
	/// <returns>Retorna quantidade sendo 1 - Mustang, 2 - Charger, 3 - Viper, 4 - Challenger/n 9 para Boss</returns>
	public int GetCarsAvailable(){
		
		return GetAvailable(EquipmentType.Car + UNLOCK);		
	}
	/// <summary>
	/// Aumenta quantidade de motores disponibilisados para uso ao coletar novo objeto
	/// </summary>
	public void IncreaseEngineAvailable(){
		// Same pattern as cars; the guard caps the engine count at 3.
		if (GetEngineAvailable()<=2){
			SetNewElements(EquipmentType.Engine,GetEngineAvailable());
			AddToPlayerPrefs(EquipmentType.Engine + UNLOCK,GetEngineAvailable() + 1);
		}
		
	}
	
	/// <summary>
	/// Recupera os motores disponibilisados
	/// </summary>
	/// <returns>Retorna quantidade sendo 1 - motor 1 2 - motor 2, 3 - motor 3</returns>
	public int GetEngineAvailable(){
		
		return GetAvailable(EquipmentType.Engine + UNLOCK);		
	}
	/// <summary>
	/// Aumenta quantidade de nitros disponibilisados para uso ao coletar novo objeto
	/// </summary>
	public void IncreaseNitroAvailable(){
		// Same pattern; the nitro count is capped at 3.
		if (GetNitroAvailable()<=2){
			SetNewElements(EquipmentType.Nitro,GetNitroAvailable());
			AddToPlayerPrefs(EquipmentType.Nitro + UNLOCK,GetNitroAvailable() + 1);
		}
		
	}
	
	/// <summary>
	/// Recupera os nitros disponibilisados
	/// </summary>
	/// <returns>Retorna quantidade sendo 1 - Nitro mk1 2 - Nitro mk2 3 nitro mk3</returns>
	public int GetNitroAvailable(){
		
		return GetAvailable(EquipmentType.Nitro + UNLOCK);		
	}

	/// <summary>
	/// Aumenta quantidade de armaduras disponibilisados para uso ao coletar novo objeto
	/// </summary>
	public void IncreaseArmorAvailable(){
		// Same pattern; the armor count is capped at 3.
		if (GetArmorAvailable()<=2){
			SetNewElements(EquipmentType.ExoArmor,GetArmorAvailable());
			AddToPlayerPrefs(EquipmentType.ExoArmor + UNLOCK,GetArmorAvailable() + 1);
		}		
	}
	
	/// <summary>
	/// Recupera as armaduras disponibilisado
	/// </summary>
	/// <returns>Retorna quantidade sendo 1 - armadura mk1,2 2 - armadura mk2, 3 - armadura mk3 </returns>
	public int GetArmorAvailable(){		
		return GetAvailable(EquipmentType.ExoArmor + UNLOCK);		
	}
	
	/// <summary>
	/// Aumenta quantidade de pneus disponibilisados para uso ao coletar novo objeto
	/// </summary>
	public void IncreaseTiresAvailable(){
		// Same pattern; the tire count is capped at 4.
		if (GetTiresAvailable()<=3){
			SetNewElements(EquipmentType.Tires,GetTiresAvailable());
			AddToPlayerPrefs(EquipmentType.Tires + UNLOCK,GetTiresAvailable() + 1);
		}
		
	}
	
	/// <summary>
	/// Recupera os pneus disponibilisado
	/// </summary>
	/// <returns>Retorna quantidade sendo 1 - pneu mk1 2 - pneu mk2</returns>
	public int GetTiresAvailable(){		
		return GetAvailable(EquipmentType.Tires + UNLOCK);	
	}
	
	/// <summary>
	/// Aumenta quantidade de pinturas disponibilisados para uso ao coletar novo objeto
	/// </summary>
	public void IncreasePaintJobAvailable(){
		// Same pattern; the paint job count is capped at 4.
		if (GetPaintJobAvailable()<=3){
			SetNewElements(EquipmentType.Paintjob,GetPaintJobAvailable());
			AddToPlayerPrefs(EquipmentType.Paintjob + UNLOCK,GetPaintJobAvailable() + 1);
		}		
	}
	
	/// <summary>
	/// Recupera as pinturas disponibilisados
	/// </summary>
	/// <returns>Retorna quantidade sendo Red, Blue , Gray, Boss. RGBB</returns>
	public int GetPaintJobAvailable(){
		return GetAvailable(EquipmentType.Paintjob + UNLOCK);
	}

	public void IncreaseTriggerAvailable(){
		// Has no upper cap, unlike the equipment counters.
		AddToPlayerPrefs(TRIGGER_AVAILABLE,GetTriggerAvailable() + 1);
	}
	
	public int GetTriggerAvailable(){		
		return GetAvailable(TRIGGER_AVAILABLE);
	}

	/// <summary>
	/// Returns 1 when the key is absent, so every counter starts with one item available.
	/// </summary>
	private int GetAvailable(string key){
		if(PlayerPrefs.HasKey(key)){
			return (PlayerPrefs.GetInt(key));
		}
		return 1;		
	}

	public void SaveCash(float cash){
		// Uses SetFloat without PlayerPrefs.Save, so the value reaches disk at the next Save call
		// or when the application quits.
		PlayerPrefs.SetFloat(CASH, cash);
	}
	public float GetCash(){
		return PlayerPrefs.GetFloat(CASH);
	}

	public void SaveRound(int roundId, int playerId, float time, float highestCash, float lastScore, bool cleaned){
		// Stores "playerId|time|highestCash|lastScore|cleaned" under "round" plus the id. The
		// floats use invariant culture, and the bool is written as "True" or "False".
		string result = playerId + "|" + time.ToString(CultureInfo.InvariantCulture) + "|" + highestCash.ToString(CultureInfo.InvariantCulture) + "|" + lastScore.ToString(CultureInfo.InvariantCulture) + "|" + cleaned;
		PlayerPrefs.SetString(ROUND + roundId, result);
	}
	
	public RoundSavedInfo GetRoundInfo(int roundId){
		string key = ROUND + roundId;
		
		if(PlayerPrefs.HasKey(key)){
			string round = PlayerPrefs.GetString(key);
			if(round != null){
				string[] splittedRound = round.Split('|');
				int rplayerId = Int32.Parse(splittedRound[0]);
				// Replacing ',' with '.' also lets values that were written with a comma decimal
				// separator parse under invariant culture.
				float rtime = Single.Parse(splittedRound[1].Replace(',', '.'), CultureInfo.InvariantCulture);
				float rhighestCash = Single.Parse(splittedRound[2].Replace(',', '.'), CultureInfo.InvariantCulture);
				float rlastScore = Single.Parse(splittedRound[3].Replace(',', '.'), CultureInfo.InvariantCulture);
				// Boolean.Parse accepts the "True" and "False" text that SaveRound writes.
				bool cleaned = Boolean.Parse(splittedRound[4]);
				return new RoundSavedInfo(roundId, rplayerId, rtime, rhighestCash, rlastScore, cleaned);
			}
		}
		// Returned when no round with this id was saved.
		return null;
	}
	
	public void SaveCompletedMission(string missionName){
		// The mission name is used as the key itself, so it shares the key space with every other
		// key in this class.
		PlayerPrefs.SetInt(missionName, 1);
	}
	
	public bool IsMissionCompleted(string missionName){
		if(PlayerPrefs.HasKey (missionName)){
			return PlayerPrefs.GetInt(missionName) == 1;
		}
		return false;
	}

	public void SetReputationStars(int value){
		PlayerPrefs.SetInt("ReputationStar",value);
	}
	public int GetReputationStars(){
		if(PlayerPrefs.HasKey("ReputationStar")){
			return PlayerPrefs.GetInt("ReputationStar");
		}
		return 0;
	}

	public void SetReputation(int value){
		PlayerPrefs.SetInt("Reputation",value);
	}
	public int GetReputation(){
		if(PlayerPrefs.HasKey("Reputation")){
			return PlayerPrefs.GetInt("Reputation");
		}
		return 0;
	}

	/// <summary>
	/// Each call overwrites the type's unlock count, so only the last value per type remains: cars
	/// 5, engine, armor and nitro 3, tires and paint jobs 4.
	/// </summary>
	public void UnlockAllEquipments() {
		AddUnlockedEquipment(EquipmentType.Car,1);
		AddUnlockedEquipment(EquipmentType.Car,2);
		AddUnlockedEquipment(EquipmentType.Car,3);
		AddUnlockedEquipment(EquipmentType.Car,4);
		AddUnlockedEquipment(EquipmentType.Car,5);
		
		AddUnlockedEquipment(EquipmentType.Engine,1);
		AddUnlockedEquipment(EquipmentType.Engine,2);
		AddUnlockedEquipment(EquipmentType.Engine,3);
		
		AddUnlockedEquipment(EquipmentType.ExoArmor,1);
		AddUnlockedEquipment(EquipmentType.ExoArmor,2);
		AddUnlockedEquipment(EquipmentType.ExoArmor,3);
		
		AddUnlockedEquipment(EquipmentType.Nitro,1);
		AddUnlockedEquipment(EquipmentType.Nitro,2);
		AddUnlockedEquipment(EquipmentType.Nitro,3);
		
		AddUnlockedEquipment(EquipmentType.Tires,1);
		AddUnlockedEquipment(EquipmentType.Tires,2);
		AddUnlockedEquipment(EquipmentType.Tires,3);		
		AddUnlockedEquipment(EquipmentType.Tires,4);			
		
		AddUnlockedEquipment(EquipmentType.Paintjob,1);
		AddUnlockedEquipment(EquipmentType.Paintjob,2);
		AddUnlockedEquipment(EquipmentType.Paintjob,3);		
		AddUnlockedEquipment(EquipmentType.Paintjob,4);
	}

	/// <summary>
	/// Writes a value only for keys that do not exist yet, so saved progress is never reset. It
	/// runs from Awake before any getter can read a missing key.
	/// </summary>
	private void SetDefaultPlayerPrefs() {

		if(!PlayerPrefs.HasKey(LANGUAGE))
		{
			SetLanguage(0);
		}

		// Casting 0..n-1 to EquipmentType relies on the enum's values being contiguous from 0.
		int numberOfEquipType = Enum.GetValues(typeof(EquipmentType)).Length;
		for (int i = 0; i < numberOfEquipType; i++) {
			string equippedKey = ((EquipmentType)i).ToString() + EQUIPPED;
			string obtainedKey = ((EquipmentType)i).ToString() + OBTAINED;
			string unlockKey = ((EquipmentType)i).ToString() + UNLOCK;
			if(!PlayerPrefs.HasKey(equippedKey)) {
				AddEquipmentEquipped(((EquipmentType)i), 000);
			}
			if(!PlayerPrefs.HasKey(obtainedKey)) {
				// On a fresh save this stores ",0", because the absent key reads as "" and
				// AddObtainedEquipment prepends a comma.
				AddObtainedEquipment(((EquipmentType)i), 000);
			}
			if(!PlayerPrefs.HasKey(unlockKey)) {
				AddUnlockedEquipment(((EquipmentType)i), 001);
			}
		}
		if(!PlayerPrefs.HasKey(TRIGGER_AVAILABLE)) {
			AddToPlayerPrefs(TRIGGER_AVAILABLE, 1);
		}
		if(!PlayerPrefs.HasKey(CASH)) {
			// A new save starts with 500 cash.
			SaveCash(500);
		}
	}

	/// <summary>
	/// Parses the list stored under type name plus state. Returns null when the key is missing or
	/// empty. int.Parse throws on a blank field, but lists written by AddToExistingKey and
	/// ToStringFormat never contain one.
	/// </summary>
	private int[] GetEquipmentByState(string state,EquipmentType type){
		string tipoStr = type.ToString() + state;
		if(PlayerPrefs.HasKey(tipoStr)){
			string newElementStage = PlayerPrefs.GetString(tipoStr);			
			
			if (newElementStage != string.Empty )
			{
				string[] newElementField = newElementStage.Split(',');
				int[]newElements = new int[newElementField.Length];
				for (int i = 0; i < newElementField.Length; i++) {							
					newElements[i] = int.Parse(newElementField[i]);
				}
				return newElements;
			}else{
				Debug.LogWarning("PlayerPrefsManager {GetEquipmentByState} Não foi possível identificar o conteudo do playerPrefs com chave " + tipoStr );
			}
		}
		return null;
	}

	/// <summary>
	/// Appends the stage to a comma list only when no existing entry equals it. Example: "1,2" plus
	/// 3 gives "1,2,3", while "1,2" plus 2 leaves the key unwritten.
	/// </summary>
	private void AddToExistingKey(string key, int equipmentStage){
		string currentElementStage = string.Empty;
		bool existent = false;
		if(PlayerPrefs.HasKey(key)){
			currentElementStage = PlayerPrefs.GetString(key);
			string[] elements = currentElementStage.Split(',');
			for (int i = 0; i < elements.Length; i++) {
				// Blank fields are skipped before int.Parse, which would otherwise throw on them.
				if(elements[i] != string.Empty && int.Parse(elements[i]) == equipmentStage){
					existent = true;
					break;
				}
			}
			
		}

		if(!existent){			
			// An empty list gets the bare number, so no leading comma is written.
			if (currentElementStage == string.Empty){
				currentElementStage +=equipmentStage;
			}
			else{
				currentElementStage += "," + equipmentStage;					
			}
			AddToPlayerPrefs(key, currentElementStage);
		}
	}
	/// <summary>
	/// Both overloads call Save right after setting, so list and counter changes are flushed
	/// immediately.
	/// </summary>
	private void AddToPlayerPrefs(string key, string value){
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.Save();
	}
	private void AddToPlayerPrefs(string key, int value){
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Joins the non-null entries with commas.
	/// </summary>
	private string ToStringFormat(string[] equipments){
		string newEquipmentsList = string.Empty;

		for (int i = 0; i < equipments.Length; i++) {
			if (equipments[i]!=null)
			{
				if (newEquipmentsList == string.Empty){
					newEquipmentsList +=equipments[i];
				}
				else{
					newEquipmentsList += "," + equipments[i];					
				}	
			}
		}
		return newEquipmentsList;
	}
	private string ToStringFormat(int[] equipments){
		string newEquipmentsList = string.Empty;
		
		for (int i = 0; i < equipments.Length; i++) {
			// Entries equal to -1 are left out of the joined text.
			if (equipments[i]!=-1)
			{
				if (newEquipmentsList == string.Empty){
					newEquipmentsList +=equipments[i];
				}
				else{
					newEquipmentsList += "," + equipments[i];					
				}	
			}
		}
		return newEquipmentsList;
	}

	
}
