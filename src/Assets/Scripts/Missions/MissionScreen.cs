/*
 * Drives a vertical scrolling list of mission slots. Awake lays out each slot's background, icon,
 * overlay and label at delta-pixel steps from INITIAL_POSITION_Y, and Start fills the slots from
 * MissionManager, marking each one completed, active or locked. Arrow keys or the on-screen arrow
 * buttons call GoRight or GoLeft, which change currentMission and tween the slots by delta through
 * moveTex; setNewInitialPosition then commits the shift. checkClicked is a shared lock: callers
 * clear it before moving, and it is set again once the tween finishes or the move is refused at
 * either end.
 */
using UnityEngine;

public class MissionScreen : MonoBehaviour
{
    /// <summary>
    /// currentMission is 1-based and is kept between 1 and 17 by GoRight and GoLeft;
    /// MakeSelectAnimation subtracts 1 from it to index arrayMissions.
    /// </summary>
    [HideInInspector]
	public int currentMission = 1, mission;
	
	/// <summary>
	/// Resting Y of the first slot; Restart scrolls back until INITIAL_POSITION_Y is no longer
	/// above it.
	/// </summary>
	private const float POSITION_Y = -160;
	/// <summary>
	/// Direction flags for the current tween: right negates the offset in moveTex, and
	/// setNewInitialPosition consumes and clears them.
	/// </summary>
	private bool left, right;
	private const float WIDTH = 58;
	private const float HEIGHT = 58;
	private int qtyMissions;
	/// <summary>
	/// Each slot needs at least three GUITextures among itself and its children, plus one GUIText;
	/// entries 1 and 2 of GetComponentsInChildren receive the icon and the completed/locked
	/// overlay.
	/// </summary>
	public TweenGUI[] arrayMissions;
	public Texture texMission, texBackGround, completedTexture, lockedTexture;
	public GUITexture completedGUITexture;
	public GUIText description;
	public Material font;
	public Font font2;
    public static MissionScreen instance;
    public bool checkClicked = true;
    public Mission[] missionList;

    /// <summary>
    /// Fifteen values shifted by delta in step with INITIAL_POSITION_Y on every committed move; the
    /// loops in setNewInitialPosition are bound to this length.
    /// </summary>
    private float[] xPositionElements = { 25, 0, -3, 45, -83, -83, -121, 109, -121, 109, 51, 51, 59, -35, 40 };
    /// <summary>
    /// Vertical spacing between slots in pixels, and also the distance of one scroll step.
    /// </summary>
    private float delta = 67;		

    public int GetCurrentMission()
    {
        return currentMission;
    }
		
	/// <summary>
	/// Awake runs before Start, so slot positions exist before Start assigns their textures;
	/// CreateTextures must run before Restart, because Restart moves the slots it lays out.
	/// </summary>
	private void Awake()
	{
        if(justCreated)
            justCreated = false;

        completedGUITexture.texture = completedTexture;
		instance = this;
		qtyMissions = arrayMissions.Length;
		CreateTextures();
        Restart();
	}

	public void Restart()
	{
        // nextMission is 0 here, so the second loop below does not run: currentMission starts at
        // 1, and 1 < 1 is false.
        int nextMission = FindNextMission();

		currentMission = 1;
		// Undoes earlier scrolling: each GoLeft raised INITIAL_POSITION_Y by delta, and each pass
		// here lowers it by one step again, e.g. from -26 after two moves to -93 and then -160.
		while(INITIAL_POSITION_Y > POSITION_Y)
		{
			right=true;
			moveTex(delta);
			setNewInitialPosition();
		}
        // Each pass shifts the drawn slots by one delta relative to INITIAL_POSITION_Y and counts
        // currentMission up to nextMission + 1; INITIAL_POSITION_Y itself is not changed here.
        while (currentMission < nextMission + 1)
		{
			right=true;
			moveTex(delta);
			currentMission++;
		}
	}

	/// <summary>
	/// Fades every slot to alpha 0 except index mission, which goes to 0.5; mission is a 0-based
	/// arrayMissions index, unlike currentMission.
	/// </summary>
	private void transparentAllExcept(int mission)
	{	
		for (int i = 0; i < qtyMissions; i++)
		{
			if (i != mission)
			{                
				iTween.FadeTo(arrayMissions[i].gameObject, iTween.Hash("alpha", 0.0f, "easeType", iTween.EaseType.easeInOutSine, "time", 0.1f));
			}
			else
			{				
				iTween.FadeTo(arrayMissions[i].gameObject, iTween.Hash("alpha", 0.5f, "easeType", iTween.EaseType.easeInOutSine, "time", 0.1f));
			}
		}
	}

    public float INITIAL_POSITION_X = -215; // The first Mission to be showed in the screen
    public float INITIAL_POSITION_Y = POSITION_Y;

    private float OFFSET_GUITEXT_Y = -135;

    private int FindNextMission()
    {
        return 0;
    }
	
	private void Start()
	{
        // Expects MissionManager to list at least as many missions as there are slots; slot i
        // shows missions[i].
        missionList = MissionManager.instance.missions.ToArray();

        for(int i = 0; i < qtyMissions; i++) {

            Texture[] textures = MissionManager.RetriveMissionIcon(missionList[i]);
            // texBackGround, texMission and description serve as per-slot scratch values and hold
            // the last slot's data after the loop.
            texBackGround = textures[0];
            texMission = textures[1];
            description.text = MissionManager.RetriveMissionName(missionList[i]);

            Component[] _arrayGUITextures = arrayMissions[i].GetComponentsInChildren(typeof(GUITexture));
            Component[] _arrayGUITexts = arrayMissions[i].GetComponentsInChildren(typeof(GUIText));

            arrayMissions[i].guiTexture.texture = texBackGround;
            (_arrayGUITextures[1] as GUITexture).texture = texMission;
            (_arrayGUITextures[2] as GUITexture).texture = completedGUITexture.texture;

            // A completed mission keeps the completed texture on its overlay; an unfinished
            // mission found in activeMissions has its overlay moved, and any other shows
            // lockedTexture.
            if (!missionList[i].completed) {
                bool unlocked = false;

                foreach (Mission m in MissionManager.instance.activeMissions)
                {
                    if (missionList[i].Equals(m))
                        unlocked = true;
                }

                if (unlocked)
                    (_arrayGUITextures[2] as GUITexture).gameObject.transform.position = new Vector3(.5f, .5f, 1f);
                else
                    (_arrayGUITextures[2] as GUITexture).texture = lockedTexture;
            }

            (_arrayGUITexts[0] as GUIText).text = description.text;
            (_arrayGUITexts[0] as GUIText).material = font;
            (_arrayGUITexts[0] as GUIText).font = font2;
        }
    }

    [SerializeField]
    private bool justCreated = true;

	public void RestartCurrentMission()
	{
		// Configures the starting position
		currentMission = 1;
	}
	
	/// <summary>
	/// Up arrow goes to the previous mission and Down to the next; checkClicked is cleared first,
	/// so no new move starts until the current one finishes.
	/// </summary>
	private void Update()
	{		
		if(checkClicked)
		{
			if(Input.GetKeyDown(KeyCode.UpArrow))
			{
				checkClicked=false;
				GoRight();
			}
			else if(Input.GetKeyDown(KeyCode.DownArrow))
			{
				checkClicked=false;
				GoLeft();
			}
		}
	}
	
	public void GoRight()
	{
		// At mission 1 there is nowhere to go, so the lock is released at once; otherwise the
		// value tween runs from 0 to delta over 0.1 s, calling moveTex on each update and
		// setNewInitialPosition at the end.
		if (currentMission!=1)
		{
			AudioManager.PlayInterfaceSound("Game_Garage_Option_switch",false,false,0.8f);
			currentMission--;
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", delta, "onupdate", "moveTex", "time", .1f, "oncomplete", "setNewInitialPosition"));
			right=true;
		}
		else
		{
			checkClicked=true;
		}
	}
	
	public void GoLeft()
	{

        // Upper limit: this method never takes currentMission above 17.
        if (currentMission < 17) //Configurar para cada faze / milestone
        {
            AudioManager.PlayInterfaceSound("Game_Garage_Option_switch", false, false, 0.8f);
            currentMission++;
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", delta, "onupdate", "moveTex", "time", .1f, "oncomplete", "setNewInitialPosition"));
        left=true;
        }
		else
		{
			checkClicked=true;
		}
		
	}
	
	public void MakeSelectAnimation()
	{
		iTween.FadeTo(arrayMissions[currentMission-1].gameObject, iTween.Hash("alpha", 0.5f, "easeType", iTween.EaseType.easeInOutSine, "time", 0.1f));
	}
	
	private void MakeDeselectAnimation()
	{
		
		iTween.FadeTo(arrayMissions[currentMission-1].gameObject, iTween.Hash("alpha", 0.0f, "easeType", iTween.EaseType.easeInOutSine, "time", 0.1f));
	}
	
	/// <summary>
	/// Places slot i at INITIAL_POSITION_Y - delta*i, e.g. slot 2 at -160 - 134 = -294; labels
	/// start at a -135 offset and drop 67 pixels per slot.
	/// </summary>
	private void CreateTextures()
	{
		for (int i = 0; i < qtyMissions; i++)
		{
			float posY = INITIAL_POSITION_Y - delta*i;
						
			((arrayMissions[i].GetComponent("GUITexture")) as GUITexture).pixelInset = new Rect(INITIAL_POSITION_X, posY, WIDTH, HEIGHT);
			
			Component[] _arrayGUITextures = arrayMissions[i].GetComponentsInChildren(typeof(GUITexture));
			Component[] _arrayGUITexts = arrayMissions[i].GetComponentsInChildren(typeof(GUIText));
			
			(_arrayGUITextures[1] as GUITexture).pixelInset = new Rect(INITIAL_POSITION_X, posY, WIDTH, HEIGHT);
			(_arrayGUITextures[2] as GUITexture).pixelInset = new Rect(INITIAL_POSITION_X, posY, WIDTH, HEIGHT);
			(_arrayGUITexts[0] as GUIText).pixelOffset = new Vector2(-145, OFFSET_GUITEXT_Y);
			(_arrayGUITexts[0] as GUIText).material = font;
			(_arrayGUITexts[0] as GUIText).font = font2;
            OFFSET_GUITEXT_Y -= (int)delta;
		}
	}
	
	/// <summary>
	/// iTween calls this with values from 0 to delta; when right is set, the value is negated so
	/// the slots move the other way. The label offset INITIAL_POSITION_Y+25 gives -135 for slot 0
	/// at rest, matching CreateTextures.
	/// </summary>
	private void moveTex(float theValue)
    {
        if(right) {
            theValue = theValue * -1;
        }
        
		for (int i = 0; i < qtyMissions; i++)
		{
			((arrayMissions[i].GetComponent("GUITexture")) as GUITexture).pixelInset = new Rect(INITIAL_POSITION_X, INITIAL_POSITION_Y-delta*i+theValue, WIDTH, HEIGHT);

			Component[] _arrayGUITextures = arrayMissions[i].GetComponentsInChildren(typeof(GUITexture));
			Component[] _arrayGUITexts = arrayMissions[i].GetComponentsInChildren(typeof(GUIText));
			
			(_arrayGUITextures[1] as GUITexture).pixelInset = new Rect(INITIAL_POSITION_X, INITIAL_POSITION_Y-delta*i+theValue, WIDTH, HEIGHT);
			(_arrayGUITextures[2] as GUITexture).pixelInset = new Rect(INITIAL_POSITION_X, INITIAL_POSITION_Y-delta*i+theValue, WIDTH, HEIGHT);
			(_arrayGUITexts[0] as GUIText).pixelOffset = new Vector2(-145, INITIAL_POSITION_Y+25-delta*i+theValue);
		}
	}

    /// <summary>
    /// Commits a finished tween. With INITIAL_POSITION_Y at -160, a GoLeft ends the slots at -160 +
    /// 67, and the base becomes -93, so the next moveTex starts where the tween stopped. right wins
    /// if both flags are set, and checkClicked is always released.
    /// </summary>
    private void setNewInitialPosition()
    {
		
		if (right)
		{
			INITIAL_POSITION_Y -= delta;

			for (int i = 0; i < 15; i++)
				xPositionElements[i] -= delta;

			right = false;
		}
		else if (left)
		{
			INITIAL_POSITION_Y += delta;
			
			for (int i = 0; i < 15; i++)
				xPositionElements[i] += delta;
																		
			left = false;
		}
				
		checkClicked=true;
    }
}
