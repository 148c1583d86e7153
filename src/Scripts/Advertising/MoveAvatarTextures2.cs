using UnityEngine;

/// <summary>
/// Horizontal avatar carousel. Cards sit delta (350) px apart, and currentAvatar is 1-based, so
/// card n is arrayAvatar[n - 1].
/// </summary>
public class MoveAvatarTextures2 : MonoBehaviour {
	
	
	
	public bool checkClicked = true;
	
	private bool left = false;
	private bool right = false;
	
	private float delta = 350;
	private const float POSITION_Y = -137;
	
	private const float WIDTH = 185;
	private const float HEIGHT = 263;
	
	
	private float[] xPositionElements = { -70,0,-3,45,-83,-83,-121,109,-121,109,51,51,59,-35,40 };

	private int qtyAvatars;
	public TweenGUI[] arrayAvatar;
	public Texture tex;
	
	private float OFFSET_GUITEXT_X = 0;
	
	public int currentAvatar = 1;
	public int lastAvatar = 1;
	
	public float INITIAL_POSITION_X = -93;
	
	public static MoveAvatarTextures2 instance;
	
	public PlayerAvatar[] avatarList;
	
	public int GetCurrentAvatar() {
		return currentAvatar;
	}
	
	void Awake () {		
		instance = this;
		qtyAvatars = arrayAvatar.Length;
		avatarList = PlayersManager.instance.avatarList;
					
		CreateTextures();
		
		Restart();
		
		
		
		
	}
	
	public void Restart() {
		
		currentAvatar = PlayerPrefsManager.instance.GetAvatar(); // player selected avatar		
		Choose();
		
		// This is a 0-based index, while currentAvatar is 1-based.
		int nextAvatar = findNextAvatar();
		lastAvatar = nextAvatar;	
		
		currentAvatar = 1;		
		
		// Scrolls back one card at a time until the strip returns to its start position of -93.
		while(INITIAL_POSITION_X < -93) {
			left = true; 	
			// This moves instantly, with no tween. setNewInitialPosition commits the offset and
			// clears the direction flag.
			moveTex(delta);
			setNewInitialPosition();			
		}			
				
		transparentAllExcept(nextAvatar);
		
		// Runs nextAvatar steps from card 1. For example, nextAvatar 2 moves the strip -93 → -793
		// and leaves currentAvatar at 3, which is index 2.
		while( currentAvatar < ( nextAvatar + 1) ) {
			right = true; 				
				moveTex(delta);
				setNewInitialPosition();
				currentAvatar++;
		}
		
	}
	
	private void transparentAllExcept(int avatar) {	
		for(int i = 0; i < qtyAvatars; i++){
			
			if( i != avatar) {
				iTween.FadeTo( arrayAvatar[i].gameObject, iTween.Hash( "alpha", 0.3f, "easeType", iTween.EaseType.easeInOutSine , "time", 0.3f) );
			}
			else {
				iTween.FadeTo( arrayAvatar[i].gameObject, iTween.Hash( "alpha", 1.0f, "easeType", iTween.EaseType.easeInOutSine , "time", 0.3f) );
			}
			
		}
	}
	
	/// <summary>
	/// Returns the index whose small avatar matches player 0's avatar, or 0 when none matches.
	/// </summary>
	private int findNextAvatar() {	
		Texture playerSmallAvatar = PlayersManager.instance.playersInfo[0].avatar.smallAvatar;
		
		for(int i = 0; i < qtyAvatars; i++){
			if(playerSmallAvatar == avatarList[i].smallAvatar) {
				return i;				
			}
		}		
		return 0;
	}
	
	void Start () {
		
	}
	
	public void RestartCurrentAvatar() {		
		currentAvatar = 1;
	}
		
	void Update () {		
		// checkClicked blocks new moves until setNewInitialPosition runs, or until an edge is hit.
		if( checkClicked ) {
			if (Input.GetKeyDown(KeyCode.RightArrow)) {
				checkClicked = false;
				GoRight();			
			}
			else if(Input.GetKeyDown(KeyCode.LeftArrow)) {	
				checkClicked = false;
				GoLeft();			
			}
			else if(Input.GetKeyDown(KeyCode.Return)) {
					
				ScreenManager.instance.ShowScreen("Options",true);
				
				Choose();
				Restart();
			}
				
		}

	}
	
	public void TradeAvatars(){
		//currentAvatar é o avatar selecionado
		//guarda o novo avatar
		
		int currentAvatarChanged = currentAvatar - 1;
		Texture tempBigAvatar = avatarList[currentAvatarChanged].bigAvatar;

		//avatar atual, avatar escolhido
		if(PlayersManager.instance.GetPlayer().GetAvatar().bigAvatar == tempBigAvatar){
			return;
		
		}
		
		Player[] players = PlayersManager.instance.GetPlayers();
		
		//Troca o antigo nos rounds
		for(int x = 0; x < TournamentManager.instance.tournamentRoundLength; ++x){
			Round round = TournamentManager.instance.RetriveRound(x);			
			
			//Verifica se a pessoa que venceu é a escolhida e troca a antiga
			if (round.winner != null && round.GetRoundStatus() != RoundStatus.Block) {
				if (tempBigAvatar == round.winner.GetAvatar().bigAvatar) {
					
					//Coloca o que te denota como ganhador
					for(int i = 1; i < players.Length ; i++){
						//Se for igual vai ser esse player que VOCE controla
						if(players[i] != null && players[i].GetAvatar().bigAvatar == PlayersManager.instance.GetPlayer().GetAvatar().bigAvatar ){
							round.winner = players[i];
						}				
					}				
				}							
			} //Fim do if
		}
	}

	public void GoRight(){		
		// currentAvatar is 1-based, so qtyAvatars is the last card.
		if(currentAvatar < qtyAvatars) {
			MakeDeselectAnimation();
			currentAvatar += 1;	
			
			// Tweens 0 → delta through moveTex each frame. oncomplete then commits the shift into
			// the base positions.
			iTween.ValueTo (gameObject,iTween.Hash ("from",0, "to",delta, "onupdate","moveTex", "time",0.2f, "oncomplete","setNewInitialPosition"));		
			
			right = true;		
			
			iTween.FadeTo( arrayAvatar[currentAvatar - 1].gameObject, iTween.Hash( "alpha", 1.0f, "easeType", iTween.EaseType.easeInOutSine , "time", 0.3f) );
			
			MakeSelectAnimation();
		}else {
			checkClicked = true;	
		}
	}

	public void GoLeft(){		
		if(currentAvatar > 1) {			
			MakeDeselectAnimation();
			currentAvatar -= 1;	
			iTween.ValueTo (gameObject,iTween.Hash ("from",0, "to",delta, "onupdate","moveTex", "time",0.2f, "oncomplete","setNewInitialPosition"));		
			left = true;
			
			MakeSelectAnimation();

			
		}else {
			checkClicked = true;	
		}
	}
	private void MakeSelectAnimation() {
		iTween.FadeTo( arrayAvatar[currentAvatar - 1].gameObject, iTween.Hash( "alpha", 1.0f, "easeType", iTween.EaseType.easeInOutSine , "time", 0.3f) );
	}
	private void MakeDeselectAnimation() {
		iTween.FadeTo( arrayAvatar[currentAvatar - 1].gameObject, iTween.Hash( "alpha", 0.3f, "easeType", iTween.EaseType.easeInOutSine , "time", 0.3f) );
	}
	
	private void CreateTextures() {
		for(int i = 0; i < qtyAvatars; ++i){
			// Cards are laid out at -93, 257, 607, and so on.
			float initialPositionX = INITIAL_POSITION_X + (delta * i);
			
			//Arrumando as posições
			(arrayAvatar[i].GetComponent("GUITexture") as GUITexture).pixelInset = new Rect(initialPositionX, POSITION_Y, WIDTH, HEIGHT);

			
			Component[] guiTextures = (arrayAvatar[i].GetComponentsInChildren<GUITexture>());
			Component[] guiTexts = (arrayAvatar[i].GetComponentsInChildren<GUIText>());
			
			//Pega os elementos da frente e empurra eles para o lado
			(guiTextures[1] as GUITexture).pixelInset = new Rect(initialPositionX + 22, -84, 150, 193.5f);
			
			(guiTexts[0] as GUIText).pixelOffset = new Vector2(OFFSET_GUITEXT_X, -108);
			
			OFFSET_GUITEXT_X += delta;
		}	
	}
	
	public void Choose() {
		// This must run before the avatar is overwritten below, because it compares against the
		// player's old avatar.
		TradeAvatars();
		
		PlayerPrefsManager.instance.SetAvatar(currentAvatar);
		
		// currentAvatar must be at least 1 here.
		PlayersManager.instance.playersInfo[0].avatar.smallAvatar = avatarList[currentAvatar-1].smallAvatar;
		PlayersManager.instance.playersInfo[0].avatar.bigAvatar = avatarList[currentAvatar-1].bigAvatar;
		
		PlayersManager.instance.GetPlayer().SetAvatar( avatarList[currentAvatar - 1]);
		
		Avatar.instance.setPlayer(avatarList[currentAvatar-1].bigAvatar);
		Avatar.instance.count = 1;
		
		MoveRoundTextures.ReloadAvatars();
		
	}
	//Salva
	public void SaveRounds(){
		for(int i = 0; i < TournamentManager.instance.tournamentRoundLength; ++i){
			Round round = TournamentManager.instance.RetriveRound(i);

			// Only rounds that are unblocked and already have a winner are saved.
			if (round.GetRoundStatus() != RoundStatus.Block
				&& round.winner != null) {
				round.SaveRound ();
			}
		}
	}
	
	private void moveTex(float theValue) {		
		if (right) {
			// Going right slides every card toward negative x.
			theValue *= -1;
		}
		
		for(int i = 0; i < qtyAvatars; ++i){			
			(arrayAvatar[i].GetComponent("GUITexture") as GUITexture).pixelInset = new Rect(INITIAL_POSITION_X + (delta * i) + theValue, POSITION_Y, WIDTH, HEIGHT);
			
			Component[] textures = (arrayAvatar[i].GetComponentsInChildren<GUITexture>());
			Component[] texts = (arrayAvatar[i].GetComponentsInChildren<GUIText>());
			
			(textures[1] as GUITexture).pixelInset = new Rect( xPositionElements[0] + (delta * i) + theValue, -85, 150, 193.5f);
			
			(texts[0] as GUIText).pixelOffset = new Vector2(xPositionElements[1]+ (delta * i) + theValue, -108);
		}
		
		
	}
	
	private void setNewInitialPosition() {
		if(right) {
			INITIAL_POSITION_X -= delta;
			
			// The bound 15 must equal the xPositionElements length.
			for(int i = 0; i < 15; i++)
			   xPositionElements[i] -= delta;
			
			right = false;
		}
		else if(left) {
			INITIAL_POSITION_X += delta;
			
			for(int i = 0; i < 15; i++)
			   xPositionElements[i] += delta;
			
			left = false;
		}
		
		checkClicked = true;
		
	}

}
