/*
 * Lays out a horizontal strip of avatar cards and lets the player browse them with the arrow keys
 * and pick one with Return. Awake positions every card, then left and right moves slide this
 * object by a fixed step with iTween and fade the old card down and the new one up. Choose copies
 * the selected avatar's small and big images into the first player's info and shows the big one.
 * currentAvatar is 1-based, so every array access subtracts one, and it stays between 1 and the
 * number of cards.
 */
using UnityEngine;

public class MoveAvatarTextures : MonoBehaviour {
	
	/// <summary>
	/// Horizontal step per card for the tweened x position; each move right subtracts it, each move
	/// left adds it.
	/// </summary>
	const double delta = 0.54; 
	const float POSITION_Y = -138f;
	const float INITIAL_POSITION_X = -90f;
	const float OFFSET_X = 400f;
	const float WIDTH = 185f;
	const float HEIGHT = 263f;
	public TweenGUI[] arrayAvatar;
	public Texture tex;
	
	/// <summary>
	/// Starts at 0.5, so after one move right it is 0.5 - 0.54 = -0.04.
	/// </summary>
	private double xPosition;
	private int qtyAvatars;
	private int currentAvatar;
	public static MoveAvatarTextures instance;
	
	/// <summary>
	/// Starts at zero and grows by OFFSET_X per card, so card i's label offset is 400 * i.
	/// </summary>
	private float OFFSET_GUITEXT_X;
	
	
	public PlayerAvatar[] avatarList;
	
	
	public int GetCurrentAvatar(){
		return currentAvatar;
	}
	public void RestartCurrentAvatar(){
		currentAvatar = 1;
	}
	
	void Awake(){
		xPosition = 0.5;
		
		currentAvatar = 1;
		
		qtyAvatars = arrayAvatar.Length;
		
		CreateTextures();
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown (KeyCode.RightArrow)){
			GoRight ();
		}
		else if(Input.GetKeyDown (KeyCode.LeftArrow)){
			GoLeft ();
		}
		else if(Input.GetKeyDown (KeyCode.Return)){
			Choose();
		}
	}
	
	public void Choose(){
		// Uses the first entry of playersInfo only; avatarList must be at least as long as
		// arrayAvatar, or choosing a later card goes out of range.
		PlayersManager.instance.playersInfo[0].avatar.smallAvatar = avatarList[currentAvatar-1].smallAvatar;
		PlayersManager.instance.playersInfo[0].avatar.bigAvatar = avatarList[currentAvatar-1].bigAvatar;
		Avatar.instance.setPlayer(avatarList[currentAvatar-1].bigAvatar);
	}
	
	public void GoRight(){
		// At the last card the move is ignored, so the index never passes qtyAvatars.
		if(currentAvatar < qtyAvatars){
			MakeDeselectAnimation();
			currentAvatar++;
			xPosition -= delta;
			iTween.MoveTo (this.gameObject, iTween.Hash( "x", xPosition));
			iTween.FadeTo (arrayAvatar[currentAvatar-1].gameObject, iTween.Hash("alpha", 1f, "easeType", iTween.EaseType.easeInOutSine, "time", 0.3f));
			MakeSelectAnimation ();
		}
	}
	
	public void GoLeft(){
		if(currentAvatar > 1){
			MakeDeselectAnimation();
			currentAvatar--;
			xPosition += delta;
			iTween.MoveTo (this.gameObject, iTween.Hash( "x", xPosition));
			MakeSelectAnimation ();
		}
	}
	
	private void MakeSelectAnimation(){
		iTween.FadeTo (arrayAvatar[currentAvatar-1].gameObject, iTween.Hash("alpha", 1f , "easeType", iTween.EaseType.easeInOutSine, "time", 0.3f));
	}
	
	private void MakeDeselectAnimation(){
		// Unselected cards are faded to 30% alpha rather than hidden.
		iTween.FadeTo (arrayAvatar[currentAvatar-1].gameObject, iTween.Hash("alpha", 0.3f, "easeType", iTween.EaseType.easeInOutSine, "time", 0.3f));
	}
	
	private void CreateTextures(){
		for(int i=0; i<qtyAvatars; i++){
			// Cards are spaced 400 pixels apart from -90, so the third card (i = 2) sits at -90 +
			// 400 * 2 = 710.
			float posX = INITIAL_POSITION_X + OFFSET_X*i;
				((GUITexture)(arrayAvatar[i].GetComponent("GUITexture"))).pixelInset = new Rect (posX, POSITION_Y, WIDTH ,HEIGHT );
			
			// The second GUITexture found, mark[1], is positioned as the overlay, so each card
			// needs its own texture first and at least one child texture.
			Component[] mark = arrayAvatar[i].GetComponentsInChildren<GUITexture>();
			Component[] name = arrayAvatar[i].GetComponentsInChildren<GUIText>();
				((GUITexture)mark[1]).pixelInset = new Rect(posX+22f, -85f, 150, 193.5f);
				((GUIText)name[0]).pixelOffset = new Vector2(OFFSET_GUITEXT_X, -96f);
			OFFSET_GUITEXT_X += OFFSET_X;
		}
	}
}
