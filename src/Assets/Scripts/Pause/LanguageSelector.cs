/*
 * Drives the flag grid used to pick the game language. Arrow keys and clicks move itemSelected
 * through flagsArray, and setSelection fades and shrinks every other flag, restores the chosen one
 * and records the index through PlayerPrefsManager. No language is loaded until ApplyLanguage
 * runs, reached by Enter, by the close button at flags[15], or by Start in the Presentation scene.
 * ApplyLanguage loads the language file and asks every text script whose singleton exists to
 * refresh. Escape also toggles the pause screen in the Game scene.
 */
using UnityEngine;

public class LanguageSelector: MonoBehaviour {

	/// <summary>
	/// Elements 0 to 14 are the flags in flagsArray order. Element 15 is the button that closes the
	/// selector: it is placed apart in flagsSetPosition and handled separately in Update.
	/// </summary>
	public GUITexture[] flags = null;
	/// <summary>
	/// The position of a name here is the index held in itemSelected and saved under the "language"
	/// key. printFlagName and reSetSelection find a language by its Languages enum name, so each
	/// entry must spell that name exactly.
	/// </summary>
	string[] flagsArray = new string[] {"English", "Spanish", "French", "PortugueseBR", "German", "Sweden", "Italian", "Indonesian", "Poland", "Russian", "Dutch", "Turkish", "EnglishUK","SpanishARG","SpanishMEX"};
	/// <summary>
	/// Grid size of an unselected flag. checkSize also compares it with each texture's own height
	/// and width.
	/// </summary>
	int flagSizeH = 73;
	int flagSizeW = 94;
	/// <summary>
	/// A moving cursor shared by flagsSetPosition, which leaves both values shifted after its loop,
	/// and checkSize, which sets FlagY for each row and puts FlagX back to -350 afterwards.
	/// </summary>
	int FlagX = -350;
	int FlagY = 80;
	public int itemSelected = 0;
	public Languages defaultLang;
	public Languages currentLanguage;
	/// <summary>
	/// colorFrom is the full flag colour and colorTo is the same colour with alpha 0. Only
	/// clearFlags assigns them, so lerping with t = 0 gives the opaque colour and lerping with t =
	/// 0.3 gives the faded one.
	/// </summary>
	Color colorFrom;
	Color colorTo;
	Color colorTransparent;
	Color colorBase;
	/// <summary>
	/// Stays false until the first setSelection. While it is false, Update re-reads the current
	/// language from LanguageManager every frame in which no flag click is handled.
	/// </summary>
	bool beenHere = false;
	public bool paused = false;
	/// <summary>
	/// Screen shown after the close button hides the selector. A null or blank value shows nothing.
	/// </summary>
	public string showScreenName;


	public static LanguageSelector instance;

		
	public void OnEnable(){
	}
	
	// Use this for initialization
	void Awake () {	
		instance = this;
		if(Application.loadedLevelName == "Presentation"){
		}
 		// Starts from whatever language LanguageManager reports, so ApplyLanguage in Start loads
 		// this value rather than the saved index.
 		currentLanguage = LanguageManager.GetCurrentLanguage();
	}
	
	void Start () {
		if(Application.loadedLevelName == "Presentation"){
			// Reads the saved index with 0 as the default. ApplyLanguage then loads
			// currentLanguage and writes itemSelected back under the same key.
			itemSelected = PlayerPrefs.GetInt("language", 0);
			ApplyLanguage();
		}
		// clearFlags has to run before layout or any selection, because it is the only place that
		// sets the fade colours.
		clearFlags();
		
		flagsSetPosition();
		
		
		// Enlarges the selected flag to 125x100 at its grid position. It is shrunk again in
		// checkSize once another flag is chosen.
		flags[itemSelected].pixelInset = new Rect(flags[itemSelected].pixelInset.x, flags[itemSelected].pixelInset.y, 125, 100);
		
	}

	/// <summary>
	/// Maps a language name to its index. It refreshes fade and size for all flags, makes the
	/// chosen flag opaque again, sets currentLanguage and stores the index. A null or unknown name
	/// matches no case, so itemSelected is left unchanged and only stored again.
	/// </summary>
	public void setSelection(string option){
		
		beenHere = true;
		
		switch (option){

			case "English":
				
				itemSelected = 0;
				runArrayFlagsForAlphaAndSize();
				// The fade loop skips the selected index, and Lerp with t = 0 returns colorFrom,
				// so the chosen flag is shown at full colour.
				flags[0].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.English;
				break;
				
			case "Spanish":
				
				itemSelected = 1;
				runArrayFlagsForAlphaAndSize();
				flags[1].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.Spanish;
				break;
				
			case "French":
				
				itemSelected = 2;
				runArrayFlagsForAlphaAndSize();
				flags[2].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.French;
				break;
				
			case "PortugueseBR":
				
				itemSelected = 3;
				runArrayFlagsForAlphaAndSize();
				flags[3].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.PortugueseBR;
				break;
						
			case "German":
				
				itemSelected = 4;
				runArrayFlagsForAlphaAndSize();
				flags[4].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.German;
				break;
						
			case "Sweden":
				
				itemSelected = 5;
				runArrayFlagsForAlphaAndSize();
				flags[5].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.Sweden;
				break;
				
			case "Italian":
				
				itemSelected = 6;
				runArrayFlagsForAlphaAndSize();
				flags[6].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.Italian;
				break;				
				
			case "Indonesian":
				
				itemSelected = 7;
				runArrayFlagsForAlphaAndSize();
				flags[7].color = Color.Lerp(colorFrom, colorTo,0);
				currentLanguage = Languages.Indonesian;
				break;
				
			case "Poland":
				
				itemSelected = 8;
				runArrayFlagsForAlphaAndSize();
				flags[8].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.Poland;
				break;

			case "Russian":

				itemSelected = 9;
				runArrayFlagsForAlphaAndSize();
				flags[9].color = Color.Lerp(colorFrom, colorTo, 0);	
				currentLanguage = Languages.Russian;
				break;

			case "Dutch":

				itemSelected = 10;
				runArrayFlagsForAlphaAndSize();
				flags[10].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.Dutch;
				break;

			case "Turkish":

				itemSelected = 11;
				runArrayFlagsForAlphaAndSize();
				flags[11].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.Turkish;
				break;

			case "EnglishUK":

				itemSelected = 12;
				runArrayFlagsForAlphaAndSize();
				flags[12].color = Color.Lerp(colorFrom, colorTo, 0);	
				currentLanguage = Languages.EnglishUK;
				break;

			case "SpanishARG":

				itemSelected = 13;
				runArrayFlagsForAlphaAndSize();
				flags[13].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.SpanishARG;
				break;

			case "SpanishMEX":
				
				itemSelected = 14;
				runArrayFlagsForAlphaAndSize();
				flags[14].color = Color.Lerp(colorFrom, colorTo, 0);
				currentLanguage = Languages.SpanishMEX;
				break;
			}
			
		PlayerPrefsManager.instance.SetLanguage(itemSelected);
		
		}
	//Usado para resetar o tamanho se a linguagem do usurio no for salva em PlayerPrefs (Erro de conexo, erro no Android devido ao PlayerPrefs.Save())
	     public void reSetSelection(string option){
		
		// Same name-to-index mapping as setSelection, but it uses the checkSize2 loop, leaves
		// beenHere alone and saves nothing through PlayerPrefsManager.
		switch (option){
			
		case "English":
			
			itemSelected = 0;
				runArrayFlagsForAlphaAndSize2();
			flags[0].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.English;
			break;
			
		case "Spanish":
			
			itemSelected = 1;
				runArrayFlagsForAlphaAndSize2();
			flags[1].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.Spanish;
			break;
			
		case "French":
			
			itemSelected = 2;
				runArrayFlagsForAlphaAndSize2();
			flags[2].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.French;
			break;
			
		case "PortugueseBR":
			
			itemSelected = 3;
				runArrayFlagsForAlphaAndSize2();
			flags[3].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.PortugueseBR;
			break;
					
		case "German":
			
			itemSelected = 4;
				runArrayFlagsForAlphaAndSize2();
			flags[4].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.German;
			break;
					
		case "Sweden":
			
			itemSelected = 5;
				runArrayFlagsForAlphaAndSize2();
			flags[5].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.Sweden;
			break;
			
		case "Italian":
			
			itemSelected = 6;
				runArrayFlagsForAlphaAndSize2();
			flags[6].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.Italian;
			break;				
			
		case "Indonesian":
			
			itemSelected = 7;
				runArrayFlagsForAlphaAndSize2();
			flags[7].color = Color.Lerp(colorFrom, colorTo,0);
			currentLanguage = Languages.Indonesian;
			break;
			
		case "Poland":
			
			itemSelected = 8;
				runArrayFlagsForAlphaAndSize2();
			flags[8].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.Poland;
			break;
			
		case "Russian":
			
			itemSelected = 9;
		   runArrayFlagsForAlphaAndSize2();
			flags[9].color = Color.Lerp(colorFrom, colorTo, 0);	
			currentLanguage = Languages.Russian;
			break;
			
		case "Dutch":
			
			itemSelected = 10;
		   runArrayFlagsForAlphaAndSize2();
			flags[10].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.Dutch;
			break;
			
		case "Turkish":
			
			itemSelected = 11;
		        runArrayFlagsForAlphaAndSize2();
			flags[11].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.Turkish;
			break;
			
		case "EnglishUK":
			
			itemSelected = 12;
		   runArrayFlagsForAlphaAndSize2();
			flags[12].color = Color.Lerp(colorFrom, colorTo, 0);	
			currentLanguage = Languages.EnglishUK;
			break;
			
		case "SpanishARG":
			
			itemSelected = 13;
			 runArrayFlagsForAlphaAndSize2();
			flags[13].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.SpanishARG;
			break;
			
		case "SpanishMEX":
			
			itemSelected = 14;
			runArrayFlagsForAlphaAndSize2();
			flags[14].color = Color.Lerp(colorFrom, colorTo, 0);
			currentLanguage = Languages.SpanishMEX;
			break;
		}
	}

    /// <summary>
    /// Acts only on a flag whose texture height is flagSizeH and that is not the selected one. It
    /// first shrinks the selected flag to 117.5x91.25, then snaps flag i back to its 94x73 grid
    /// cell.
    /// </summary>
    public void checkSize(int i){
		if(flags[i].texture.height == flagSizeH && itemSelected != i){ //Verifica se o tamanho  o de bandeira pqueninha e que no  a selecionada
			if(flags[itemSelected].texture.width == flagSizeW){ // verifica se a bandeira estava grande, ento ela reduz a bandeira selecionada, porque o zoom dela  suavizado no pixelInset.x sempre em -0.1
					// This runs once for each qualifying flag in the loop, so each such flag moves
					// the selected one a further half pixel left and down.
					flags[itemSelected].pixelInset = new Rect(flags[itemSelected].pixelInset.x - 0.5f, flags[itemSelected].pixelInset.y - 0.5f, 117.5f, 91.25f);
			}
			// Row is chosen from i in blocks of six and column is i minus the row start. For
			// example, i = 8 gives FlagY = -20 and FlagX = -350 + 120*2 = -110.
			if(i >= 0 && i <= 5){FlagY = 80; FlagX = -350 + 120*i;}
			else if(i > 5 && i <= 11){FlagY = -20;FlagX = -350 + 120*(i-6);}
			else if(i > 11 && i <= 17){FlagY = -120; FlagX = -350 + 120*(i-12);}
			else if(i > 17 && i <= 23){FlagY = -220; FlagX = -350 + 120*(i-18);}
			flags[i].pixelInset = new Rect(FlagX, FlagY, 94, 73);
			FlagX = -350;
		}
	}

    //mesma funcao que checkSize, porm remove o lerp necessario para a baixar o tamanho dos textures quando ocorre algum problema com o PlayerPrefs
    public void checkSize2(int i){
		if(flags[i].texture.height == flagSizeH && itemSelected != i){ //Verifica se o tamanho  o de bandeira pqueninha e que no  a selecionada
			if(flags[itemSelected].texture.width == flagSizeW){ // verifica se a bandeira estava grande, ento ela reduz a bandeira selecionada, porque o zoom dela  suavizado no pixelInset.x sempre em -0.1
					// Identical to checkSize except that here the selected flag keeps its x and y
					// while being resized.
					flags[itemSelected].pixelInset = new Rect(flags[itemSelected].pixelInset.x, flags[itemSelected].pixelInset.y, 117.5f, 91.25f);
			}
			if(i >= 0 && i <= 5){FlagY = 80; FlagX = -350 + 120*i;}
			else if(i > 5 && i <= 11){FlagY = -20;FlagX = -350 + 120*(i-6);}
			else if(i > 11 && i <= 17){FlagY = -120; FlagX = -350 + 120*(i-12);}
			else if(i > 17 && i <= 23){FlagY = -220; FlagX = -350 + 120*(i-18);}

			flags[i].pixelInset = new Rect(FlagX, FlagY, 94, 73);
			FlagX = -350;
		}
	}
	
	/// <summary>
	/// Returns the enum name, which for every language listed matches its entry in flagsArray.
	/// </summary>
	public string getCurrentLanguageFlag(){
		return currentLanguage.ToString();
	}
	
	/// <summary>
	/// For each flag, checkAlpha fades it before checkSize resizes it. The loop covers every
	/// element of flags, including the close button.
	/// </summary>
	public void runArrayFlagsForAlphaAndSize(){
		for(int i = 0; i < flags.Length; i++){
			checkAlpha(i);
			checkSize(i);
		}
	}

	public void runArrayFlagsForAlphaAndSize2(){
		for(int i = 0; i < flags.Length; i++){
			checkAlpha(i);
			checkSize2(i);
		}
	}
	
	/// <summary>
	/// Takes flag 0's current colour as the opaque colour and derives a fully transparent copy of
	/// it.
	/// </summary>
	void clearFlags(){
		 colorFrom = colorTo = flags[0].color;
		 colorTo.a = 0;
		
		// The loop runs from 1 to Length - 2, so flag 0 and the last element keep their own
		// colours while the others are set to colorFrom.
		for(int i = 1; i < flags.Length - 1; i++){
			flags[i].color = Color.Lerp(colorFrom, colorTo, 0);
		}
		
	}
    
	/// <summary>
	/// Fades only a flag that is still fully opaque and not selected. With colorFrom alpha 1,
	/// lerping 0.3 toward alpha 0 leaves alpha 0.7, and the RGB channels stay the same.
	/// </summary>
	public void checkAlpha(int i){
		if(flags[i].color == Color.Lerp(colorFrom, colorTo, 0) && itemSelected != i){
			flags[i].color = Color.Lerp(colorFrom, colorTo, 0.3f);
		}
	}
	//Seta a posicao inicial dos icones na tela
	public void flagsSetPosition(){
		// Lays flags 0 to Length - 2 in rows of six, 120 apart, starting at (-350, 80). After
		// indices 5, 11 and 17 it wraps to a new row 100 lower, so index 6 lands at (-350, -20).
		for(int i = 0; i < flags.Length - 1; i++){
			
			flags[i].pixelInset = new Rect(FlagX, FlagY, flagSizeW, flagSizeH);
			FlagX = FlagX + 120;
			if(i == 5 || i == 11 || i == 17){
				FlagX = -350;
				FlagY = FlagY - 100;
			}
		}
		// The close button gets its own 200x100 rectangle instead of a grid cell.
		flags[15].pixelInset = new Rect(-65, 0, 200, 100);
	}
	
	
	void Update () {
		
		// In the Game scene Escape alternates between showing Pause with time scale 0 and hiding
		// it with time scale 1. In every scene it then re-syncs the flags with LanguageManager's
		// current language.
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			if(Application.loadedLevelName == "Game"){
				if(paused == false){
					paused = true;
					ScreenManager.instance.ShowScreen("Pause", true,0);
					GameManager.instance.SetTimeScale(0,false);
				}
				else{
					ScreenManager.instance.HideScreen("Pause");	
					GameManager.instance.SetTimeScale(1,false);
					paused = false;
				}
			}
			reSetSelection(LanguageManager.GetCurrentLanguage().ToString());
			
		}
		
		
		// Left and right move one flag within 0 to 14 and stop at the ends without wrapping.
		if(Input.GetKeyDown(KeyCode.RightArrow)){
			if(itemSelected < flagsArray.Length - 1){
				
				itemSelected++;
				setSelection(flagsArray[itemSelected]);
				
			}
			
		}
		else if(Input.GetKeyDown(KeyCode.LeftArrow)){
			if(itemSelected > 0){
				
				itemSelected--;
				setSelection(flagsArray[itemSelected]);
				
			}
			
		}
		else if(Input.GetKeyDown(KeyCode.DownArrow)){
			// Down moves one row of six only if the target stays within 0 to 14. From 8 it reaches
			// 14, but from 10 the target 16 is out of range, so the key is ignored.
			if(itemSelected < flagsArray.Length - 1 && (itemSelected + 6 <= flagsArray.Length - 1)){
				
				itemSelected = itemSelected + 6;
				setSelection(flagsArray[itemSelected]);
				
			}
		}
		else if(Input.GetKeyDown(KeyCode.UpArrow)){
			if(itemSelected > 0 && (itemSelected - 6 >= 0)){
				
				itemSelected = itemSelected - 6;
				setSelection(flagsArray[itemSelected]);
				
			}
		}
		else if(Input.GetKeyDown(KeyCode.Return)){
			// Enter returns to Options, sets Avatar.instance.count to 1 and applies the
			// highlighted language.
			ScreenManager.instance.ShowScreen("Options", true,0);
			Avatar.instance.count = 1;
			ApplyLanguage();
		}
		
		// This chain is separate from the key chain, so a key press and a click can both be
		// handled in the same frame. The != comparison checks whether the two elements are the
		// same GUITexture, which blocks clicks on the flag already selected.
		if (Input.GetMouseButtonDown (0) && flags[0].HitTest (Input.mousePosition) && flags[0] != flags[itemSelected]) {
			currentLanguage = Languages.English;
			setSelection("English");
			
		}
        
        else if (Input.GetMouseButtonDown (0) && flags[1].HitTest (Input.mousePosition) && flags[1] != flags[itemSelected]) {
            currentLanguage = Languages.Spanish;
            setSelection("Spanish");
		}
        else if (Input.GetMouseButtonDown (0) && flags[2].HitTest (Input.mousePosition) && flags[2] != flags[itemSelected]) {
            currentLanguage = Languages.French;
            setSelection("French");
		}
		else if (Input.GetMouseButtonDown (0) && flags[3].HitTest (Input.mousePosition) && flags[3] != flags[itemSelected]) {
			currentLanguage = Languages.PortugueseBR;
			setSelection("PortugueseBR");
		}
		else if (Input.GetMouseButtonDown (0) && flags[4].HitTest (Input.mousePosition) && flags[4] != flags[itemSelected]) {
			currentLanguage = Languages.German;
			setSelection("German");
		}
		else if (Input.GetMouseButtonDown (0) && flags[5].HitTest (Input.mousePosition) && flags[5] != flags[itemSelected]) {
			currentLanguage = Languages.Sweden;
			setSelection("Sweden");
		}
		else if (Input.GetMouseButtonDown (0) && flags[6].HitTest (Input.mousePosition) && flags[6] != flags[itemSelected]) {
			currentLanguage = Languages.Italian;
			setSelection("Italian");
		}
		else if (Input.GetMouseButtonDown (0) && flags[7].HitTest (Input.mousePosition) && flags[7] != flags[itemSelected]) {
			currentLanguage = Languages.Indonesian;
			setSelection("Indonesian");
		}
		else if (Input.GetMouseButtonDown (0) && flags[8].HitTest (Input.mousePosition) && flags[8] != flags[itemSelected]) {
			currentLanguage = Languages.Poland;
			setSelection("Poland");
		}
		else if (Input.GetMouseButtonDown (0) && flags[9].HitTest (Input.mousePosition) && flags[9] != flags[itemSelected]) {
			currentLanguage = Languages.Russian;
			setSelection("Russian");
		}
		else if (Input.GetMouseButtonDown (0) && flags[10].HitTest (Input.mousePosition) && flags[10] != flags[itemSelected]) {
			currentLanguage = Languages.Dutch;
			setSelection("Dutch");
		}
		else if (Input.GetMouseButtonDown (0) && flags[11].HitTest (Input.mousePosition) && flags[11] != flags[itemSelected]) {
			currentLanguage = Languages.Turkish;
			setSelection("Turkish");
		}
		else if (Input.GetMouseButtonDown (0) && flags[12].HitTest (Input.mousePosition) && flags[12] != flags[itemSelected]) {
			currentLanguage = Languages.EnglishUK;
			setSelection("EnglishUK");
		}
		else if (Input.GetMouseButtonDown (0) && flags[13].HitTest (Input.mousePosition) && flags[13] != flags[itemSelected]) {
			currentLanguage = Languages.SpanishARG;
			setSelection("SpanishARG");
		}
		else if (Input.GetMouseButtonDown (0) && flags[14].HitTest (Input.mousePosition) && flags[14] != flags[itemSelected]) {
			currentLanguage = Languages.SpanishMEX;
			setSelection("SpanishMEX");
		}
		else if (Input.GetMouseButtonDown (0) && flags[15].HitTest (Input.mousePosition) && flags[15] != flags[itemSelected]) {
			// The close button hides the selector, optionally opens showScreenName, and applies
			// the language.
			ScreenManager.instance.HideScreen("LanguageSelector");
			if(showScreenName != null && showScreenName.Trim() != string.Empty)
				ScreenManager.instance.ShowScreen(showScreenName);
			ApplyLanguage();
		}
		else if (!beenHere){
			currentLanguage = LanguageManager.GetCurrentLanguage();
			setSelection(printFlagName());	
		}
	}
	
	
	/// <summary>
	/// Linear search for the flagsArray entry equal to the enum name. It returns null when none
	/// matches.
	/// </summary>
	public string printFlagName(){
		for(int i = 0; i < flagsArray.Length; i++){
			if(currentLanguage.ToString().CompareTo(flagsArray[i]) == 0){
				return flagsArray[i];
			}
		}
		return null;
	}
	
	
	/// <summary>
	/// Loads currentLanguage, not itemSelected, so callers must keep the two in step. Each refresh
	/// is skipped when its singleton is null, which lets this run from scenes where those screens
	/// are absent.
	/// </summary>
	public void ApplyLanguage(){
		
		// The refresh calls read strings through LanguageManager.GetText, as
		// LanguageSelectorLanguage does, so the file must be loaded first.
		LanguageManager.LoadLanguageFile(currentLanguage);
		
		if(LanguageSelectorLanguage.instance != null){
			LanguageSelectorLanguage.instance.LanguageUpdate();	
		}
		
		if (OptionsManager.instance != null) {
			OptionsManager.instance.LanguageUpdate ();
		}
		if (PauseLanguage.instance != null) {
			PauseLanguage.instance.LanguageUpdate ();
		}
		if (HowToPlayLanguage.instance != null) {
			HowToPlayLanguage.instance.LanguageUpdate ();
		}
		if(AvatarSelectionLanguage.instance != null){
			AvatarSelectionLanguage.instance.LanguageUpdate();
		}
		
		if(MoveRoundTextures.instance != null){
			MoveRoundTextures.instance.updateLanguage();
		}
		if(EndRoundScreenLanguage.instance != null){
			EndRoundScreenLanguage.instance.languageUpdate();
		}	
		if (CareerLanguage.instance != null){
			CareerLanguage.instance.languageUpdate();
		}
		if (TabsMouseOverLanguage.instance != null){
			TabsMouseOverLanguage.instance.languageUpdate();
		}
		if (TabsMouseOverLanguage1.instance != null){
			TabsMouseOverLanguage1.instance.languageUpdate();
		}
		if (TabsMouseOverLanguage2.instance != null){
			TabsMouseOverLanguage2.instance.languageUpdate();
		}
		if (TabsMouseOverLanguage3.instance != null){
			TabsMouseOverLanguage3.instance.languageUpdate();
		}
		if (TabsMouseOverLanguage4.instance != null){
			TabsMouseOverLanguage4.instance.languageUpdate();
		}
		if (TabsMouseOverLanguage5.instance != null){
			TabsMouseOverLanguage5.instance.languageUpdate();
		}
		if (MissionsInGarageLanguage.instance != null){
			MissionsInGarageLanguage.instance.languageUpdate();
		}
		if (MissionsInGameLanguage.instance != null){
			MissionsInGameLanguage.instance.languageUpdate();
		}
		if (SkipTutorialLanguage.instance != null){
			SkipTutorialLanguage.instance.languageUpdate();
		}
		if (SkipTutorialSteps3Language.instance != null){
			SkipTutorialSteps3Language.instance.languageUpdate();
		}
		if (SkipTutorialSteps4Language.instance != null){
			SkipTutorialSteps4Language.instance.languageUpdate();
		}
		if (SkipTutorialSteps5Language.instance != null){
			SkipTutorialSteps5Language.instance.languageUpdate();
		}
		if (SkipTutorialSteps5Language.instance != null){
			SkipTutorialSteps5Language.instance.languageUpdate();
		}
		if (SkipTutorialSteps6Language.instance != null){
			SkipTutorialSteps6Language.instance.languageUpdate();
		}
		if (ConfirmationQuitLanguage.instance != null){
			ConfirmationQuitLanguage.instance.languageUpdate();
		}
		if (RespawnLanguage.instance != null) {
			RespawnLanguage.instance.languageUpdate ();
		}
		if (MoreGamesLanguage.instance != null) {
			MoreGamesLanguage.instance.languageUpdate ();
		}

		ReputationGUI.UpdateText();
		
		// Saves the index from flagsArray order. Start in the Presentation scene reads it back.
		PlayerPrefs.SetInt("language", itemSelected);
		
	}
}
