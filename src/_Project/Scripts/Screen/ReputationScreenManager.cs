/*
 * Shows the mission-complete reputation popup with immediate-mode GUI: backgrounds, the reputation
 * title, one or two rows of empty and filled stars, and a window with the mission's name, icon and
 * small reward stars. Awake disables it until other code enables it; Start fades it in, and
 * EndEvent fades it out and disables it again. SetCurrentMission, AddNewStar and StartLevelUp
 * store values and start iTween ValueTo tweens, whose onUpdate callbacks write the alpha, scale,
 * offset and angle fields that OnGUI reads every frame.
 */
using UnityEngine;

public class ReputationScreenManager : MonoBehaviour
{

    public GUITexture star;
    public Vector2 distance;
    public Texture backStar;
    public Texture frontStar;
    public Texture particleTexture;
    public Texture starsBackGround;
    public Texture missionBackGround;
    public Texture missionAreaBackGround;
    public Texture levelUpBackGround;
    public Vector2 starsOffSet;
    public Vector2 starsBackGroundOffSet;
    public Vector2 missionBackGroundOffSet;
    public Vector2 missionAreaBackGroundOffSet;
    public Vector2 missionIconOffSet;
    public Vector2 missionAreaShowAnimationOffSet;

    public GUIStyle mainFontStyle;
    public GUIStyle missionFontStyle;
    public GUIStyle starsFontStyle;


    private Color particleColor = Color.white;


    private Color mainColor = Color.white;

    private Color levelUpColor = Color.white;

    private Color currentMissionStarColor = Color.white;

    private Color missionStarColor = Color.white;

    private Color levelUpToMissionIconsColor = Color.white;

    public float animatedStarMaxSize;
    private float currentAnimatedStarSize;
    public float particleSize = 2.0F;
    private float starSize;
    private int starsNumber;
    private bool animating = false;
    private bool animatingParticle = false;
    private int currentFrontStar;
    public float time = 1.0f;
    private float particleScale;

    /// <summary>
    /// Window-local corners of the small reward stars, written by DrawIconStar at indices 0 to 4
    /// and read by Animate at missionStarToAnimate, which must stay below the length of 11.
    /// </summary>
    private Vector2[] missionStarsPosition = new Vector2[11];

    /// <summary>
    /// A default-constructed style has no background, so the mission GUI.Window draws no frame of
    /// its own.
    /// </summary>
    private GUIStyle test = new GUIStyle();
    public GUIStyle newReputation = new GUIStyle();

    private int reputationId;
    private string reputationName;

    public bool eventStarted = false;

    private Texture[] currentMissionTexture;
    private string currentMissionName;

    private bool showLevelUp = false;
    private float levelUpBGMultiplier;

    private int iconStarsToDraw;
    public Vector2 animationOffSet;
    public Vector2 animationOffSet2;
    private float spinAngle;
    /// <summary>
    /// Index of the next small reward star to fly into the big row; icon stars below it are drawn
    /// fully transparent.
    /// </summary>
    private int missionStarToAnimate = 0;
    private Vector2 posAnimateStar;
    /// <summary>
    /// Screen position of the mission window, needed to turn the window-local icon positions into
    /// screen positions.
    /// </summary>
    private Vector2 missionWindowsPos;
    private int reputationLvlCount;

    public static ReputationScreenManager instance;





    public void Awake()
    {
        // Integer division of the texture height: big stars are half the front texture's height,
        // e.g. a 64 px texture gives 32 px stars.
        starSize = frontStar.height / 2;
        ReputationManager.instance.repScreenManager = this;
        // While disabled, neither OnGUI nor Start runs; Start fades the popup in once another
        // script enables the component.
        this.enabled = false;
        // The popup starts fully transparent until StartEvent's tween raises this alpha.
        mainColor.a = 0.0f;
        instance = this;

    }


    // Use this for initialization
    public void Start()
    {
        StartEvent();
    }


    private void UpdateLevelUpColor(float alpha)
    {
        levelUpColor.a = alpha;
    }

    private void UpdateLevelUpBGMultiplier(float value)
    {
        levelUpBGMultiplier = value;
    }

    private void MissionStarAlpha(float value)
    {
        missionStarColor.a = value;
    }

    private void LevelUpToMissionIconsColorAlpha(float value)
    {
        levelUpToMissionIconsColor.a = value;

    }

    /// <summary>
    /// For 0.5 s the main color, mission stars and icon stars fade out while the banner's alpha and
    /// scale bounce from 0 to 1. After a 3 s delay the same tweens run backwards, and when the
    /// scale tween completes, EndLevelUp stops drawing the banner.
    /// </summary>
    public void StartLevelUp()
    {
        levelUpColor.a = 0.0f;
        showLevelUp = true;


        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onUpdate", "LevelUpToMissionIconsColorAlpha", "easeType", iTween.EaseType.linear));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onUpdate", "UpdateMainColor", "easeType", iTween.EaseType.linear));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onUpdate", "MissionStarAlpha", "easeType", iTween.EaseType.linear));

        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onUpdate", "UpdateLevelUpColor", "easeType", iTween.EaseType.easeInBounce));

        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onUpdate", "UpdateLevelUpBGMultiplier", "easeType", iTween.EaseType.easeInBounce));

        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0, "delay", 3, "time", 0.5f, "onUpdate", "UpdateLevelUpColor", "easeType", iTween.EaseType.easeOutBounce));

        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0, "delay", 3, "time", 0.5f, "onUpdate", "UpdateLevelUpBGMultiplier", "easeType", iTween.EaseType.easeOutBounce, "oncomplete", "EndLevelUp"));


        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "delay", 3, "time", 0.5f, "onUpdate", "UpdateMainColor", "easeType", iTween.EaseType.linear));

        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "delay", 3, "time", 0.5f, "onUpdate", "MissionStarAlpha", "easeType", iTween.EaseType.linear));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "delay", 3, "time", 0.5f, "onUpdate", "LevelUpToMissionIconsColorAlpha", "easeType", iTween.EaseType.linear));
    }

    public void EndLevelUp()
    {
        showLevelUp = false;
    }

    /// <summary>
    /// The camera effect fades off at once and the popup fades out over 1 s; SetEndEvent then
    /// disables the component and sets GameManager.instance.unlockItemScreenState.
    /// </summary>
    public void EndEvent()
    {

        CameraFxManager.instance.FadeOff(0.0f);
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0, "time", 1, "onUpdate", "UpdateMainColor", "easeType", iTween.EaseType.linear, "onComplete", "SetEndEvent"));

    }


    public void UpdateMissionAreaShowAnimationOffSetX(float x)
    {
        missionAreaShowAnimationOffSet.x = x;
    }

    public void UpdateMissionAreaShowAnimationOffSetY(float y)
    {
        missionAreaShowAnimationOffSet.y = y;
    }
    /// <summary>
    /// The id stays zero-based, and OnGUI shows it as id + 1; the name is stored already
    /// translated.
    /// </summary>
    public void SetCurrentReputation(int id, string name)
    {
        reputationId = id;
        reputationName = LanguageManager.GetText(name);
    }

    public void SetCurrentMission(Mission currentMission)
    {


        // The mission area slides 65 px up in 0.5 s, and ChangeMission swaps the content only once
        // it is out of place. The second tween, delayed to 1 s, bounces it back to 0, leaving a
        // 0.5 s pause in between.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", -65, "time", 0.5f, "onUpdate", "UpdateMissionAreaShowAnimationOffSetY", "onComplete", "ChangeMission", "oncompleteparams", currentMission, "easeType", iTween.EaseType.easeOutSine));


        iTween.ValueTo(this.gameObject, iTween.Hash("from", -65, "to", 0, "delay", 1.0f, "time", 0.5f, "onUpdate", "UpdateMissionAreaShowAnimationOffSetY", "easeType", iTween.EaseType.easeOutBounce));


    }

    private void ChangeMission(Mission currentMission)
    {
        // A new mission starts with none of its icon stars flown, so all of them are visible
        // again.
        missionStarToAnimate = 0;

        currentMissionName = MissionManager.RetriveMissionName(currentMission);
        currentMissionTexture = MissionManager.RetriveMissionIcon(currentMission);
        iconStarsToDraw = currentMission.starsReward;
    }

    /// <summary>
    /// Lays out number slots centred on the screen and draws the first min(number, numberTotal) of
    /// them. A slot whose index equals numberTotal is drawn as the newest, animated star; when
    /// numberTotal exceeds number no slot matches, so every drawn star is static.
    /// </summary>
    void DrawStarLine(int number, int numberTotal, float y, bool starOn)
    {

        Vector2 positionToDraw = Vector2.zero;

        // Both parity branches reach the same start x, Screen.width/2 - starSize/2 -
        // number*distance.x/2 + starsOffSet.x. For example, width 800, starSize 32, distance.x 40
        // and 3 slots give 400 - 16 - 60 = 324, then 364 and 404. A positive y lifts the row above
        // the screen centre.
        if (number % 2 == 0)
        {
            positionToDraw = new Vector2((Screen.width / 2) - (starSize / 2) - (distance.x / 2) + starsOffSet.x, (Screen.height / 2) - starSize / 2 - y + starsOffSet.y);
        }
        else
        {
            positionToDraw = new Vector2((Screen.width / 2) - (starSize / 2) + starsOffSet.x, (Screen.height / 2) - starSize / 2 - y + starsOffSet.y);
        }

        positionToDraw.x -= number * (distance.x / 2);

        if (number % 2 == 0)
        {
            positionToDraw.x += (distance.x / 2);
        }

        // Slot 1 sits at the start position, and each later slot moves distance.x to the right.
        for (int i = 1; i <= numberTotal; i++)
        {
            if (i <= number)
            {
                if (i == 1)
                {
                    DrawStar(starOn, positionToDraw, i, numberTotal);
                }
                else
                {
                    positionToDraw += new Vector2(distance.x, 0);
                    DrawStar(starOn, positionToDraw, i, numberTotal);
                }
            }
        }
    }

    void UpdateStarFrontMultiplier(float currentAnimatedStarSize)
    {
        this.currentAnimatedStarSize = currentAnimatedStarSize;
    }

    void UpdateStarAnimatePositionX(float value)
    {
        animationOffSet2.x = value;
    }

    void UpdateStarAnimatePositionY(float value)
    {
        animationOffSet2.y = value;

    }

    void UpdateStarSpinAngle(float value)
    {
        spinAngle = value;
    }

    /// <summary>
    /// Runs its setup once per new star, while animating is false. It plays the star sound,
    /// measures the vector from the small icon star to the big star's slot, and advances
    /// missionStarToAnimate so that icon hides. It then tweens the size from 0.25 to 1, the offset
    /// from minus that vector to 0 and the angle from -1800 to 0 (five turns), so the star flies
    /// from the icon into its slot while spinning.
    /// </summary>
    void Animate()
    {
        if (!animating)
        {
            AudioManager.PlayInterfaceSound("Game_Star", false, false, 0.8f);
            // posAnimateStar is a screen position and missionStarsPosition is window-local, so
            // subtracting missionWindowsPos as well leaves the icon-to-slot vector.
            Vector2 missionStarPosWithoutAnimationOffSet = posAnimateStar - missionWindowsPos - missionStarsPosition[missionStarToAnimate];
            missionStarToAnimate++;

            animationOffSet2 = animationOffSet;

            currentAnimatedStarSize = 0.0f;
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 0.25f, "to", 1, "time", time, "onUpdate", "UpdateStarFrontMultiplier", "easeType", iTween.EaseType.linear));

            iTween.ValueTo(this.gameObject, iTween.Hash("from", -missionStarPosWithoutAnimationOffSet.x, "to", 0, "time", time, "onUpdate", "UpdateStarAnimatePositionX", "easeType", iTween.EaseType.linear));

            iTween.ValueTo(this.gameObject, iTween.Hash("from", -missionStarPosWithoutAnimationOffSet.y, "to", 0, "time", time, "onUpdate", "UpdateStarAnimatePositionY", "easeType", iTween.EaseType.linear));

            iTween.ValueTo(this.gameObject, iTween.Hash("from", -1800, "to", 0, "time", time, "onUpdate", "UpdateStarSpinAngle", "easeType", iTween.EaseType.linear));

            animating = true;
        }

        // This resets GUI.color, which AnimateParticle left at particleColor, before the big star
        // is drawn.
        GUI.color = mainColor;

    }

    void SetStartEvent()
    {
        // In the two-row layout, filled stars are drawn only once this flag is set at the end of
        // the fade-in.
        eventStarted = true;

    }

    void SetEndEvent()
    {
        eventStarted = false;
        this.enabled = false;
        GameManager.instance.unlockItemScreenState = true;
    }

    /// <summary>
    /// Darkens the camera to 35% through CameraFxManager and raises the main alpha from 0 to 1 over
    /// 1 s.
    /// </summary>
    public void StartEvent()
    {
        CameraFxManager.instance.FadePercent(0.35f);
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 1, "onUpdate", "UpdateMainColor", "easeType", iTween.EaseType.linear, "onComplete", "SetStartEvent"));
    }

    void UpdateMainColor(float alpha)
    {
        mainColor.a = alpha;
    }

    void UpdateParticleColor(float alpha)
    {
        particleColor.a = alpha;
    }



    void UpdateParticleScale(float particleScale)
    {
        this.particleScale = particleScale;
    }


    /// <summary>
    /// Starts the glow once per new star after a delay of time/π, about 0.32 s when time is 1. The
    /// scale grows from 0 to particleSize in 0.5 s while the alpha drops from 1 to 0 in 1 s. Every
    /// call also sets GUI.color for the glow drawn next.
    /// </summary>
    void AnimateParticle()
    {
        if (!animatingParticle)
        {
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", particleSize, "delay", time / Mathf.PI, "time", 0.5f, "onUpdate", "UpdateParticleScale", "easeType", iTween.EaseType.easeInOutCirc));

            iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0, "delay", time / Mathf.PI, "time", 1.0f, "onUpdate", "UpdateParticleColor", "easeType", iTween.EaseType.linear));
            animatingParticle = true;
        }
        GUI.color = particleColor;
    }


    // Update is called once per frame
    public void Update()
    {
    }

    /// <summary>
    /// Clearing both flags makes the next OnGUI restart the fly-in and glow for the newest filled
    /// star.
    /// </summary>
    public void AddNewStar(int currentFrontStar, int starsNumber, int missionStarToAnimate, float time = 1.0f)
    {

        this.time = time;

        this.starsNumber = starsNumber;
        this.currentFrontStar = currentFrontStar;


        animatingParticle = animating = false;

    }

    /// <summary>
    /// Draws an empty slot with backStar, an older filled slot at full size, or, for the newest
    /// slot, the glow and then the flying star. The flying star is scaled by
    /// currentAnimatedStarSize, shifted by animationOffSet2 and rotated by spinAngle about its own
    /// centre.
    /// </summary>
    void DrawStar(bool starOn, Vector2 position, int index, int starNumber)
    {
        if (starOn)
        {
            if (index == starNumber)
            {
                AnimateParticle();
                // The glow and star are centred in the slot by shifting each by half the
                // difference between starSize and its scaled size.
                GUI.DrawTexture(new Rect(position.x + (starSize / 2) - (starSize * particleScale) / 2, position.y + (starSize / 2) - (starSize * particleScale) / 2, starSize * particleScale, starSize * particleScale), particleTexture);
                posAnimateStar = new Vector2(position.x + (starSize / 2) - (starSize * currentAnimatedStarSize) / 2 + animationOffSet2.x, position.y + (starSize / 2) - (starSize * currentAnimatedStarSize) / 2 + animationOffSet2.y);

                Animate();
                // RotateAroundPivot changes GUI.matrix, so the matrix is saved here and restored
                // after the draw to keep later GUI calls unrotated.
                var matrixBackup = GUI.matrix;
                GUIUtility.RotateAroundPivot(spinAngle, new Vector2(posAnimateStar.x + (starSize * currentAnimatedStarSize) / 2, posAnimateStar.y + (starSize * currentAnimatedStarSize) / 2));

                GUI.DrawTexture(new Rect(position.x + (starSize / 2) - (starSize * currentAnimatedStarSize) / 2 + animationOffSet2.x, position.y + (starSize / 2) - (starSize * currentAnimatedStarSize) / 2 + animationOffSet2.y, starSize * currentAnimatedStarSize, starSize * currentAnimatedStarSize), frontStar);

                GUI.matrix = matrixBackup;

            }
            else
            {
                GUI.DrawTexture(new Rect(position.x, position.y, starSize, starSize), frontStar);
            }
        }
        else
        {
            GUI.DrawTexture(new Rect(position.x, position.y, starSize, starSize), backStar);
        }
    }

    void DrawIconStar(int i, Vector2 inSet)
    {
        // The position is recorded for Animate before the icon is drawn at a quarter of the front
        // texture's size.
        missionStarsPosition[i] = new Vector2(missionIconOffSet.x + missionAreaShowAnimationOffSet.x + inSet.x, missionIconOffSet.y + missionAreaShowAnimationOffSet.y + inSet.y);
        GUI.DrawTexture(new Rect(missionIconOffSet.x + missionAreaShowAnimationOffSet.x + inSet.x, missionIconOffSet.y + missionAreaShowAnimationOffSet.y + inSet.y, frontStar.width / 4, frontStar.height / 4), frontStar);
    }

    void DrawIconStarLine(int starsToDraw, int line)
    {

        int tempAnimateStar = missionStarToAnimate;
        if (line == 1)
        {
            starsToDraw = Mathf.Clamp(starsToDraw, 0, 3);
        }
        if (line == 2)
        {
            starsToDraw = Mathf.Clamp(starsToDraw, 0, 2);
        }

        // The line is centred by starting 10 px further left per extra star, with 20 px steps: 3
        // stars sit at x 0, 20 and 40, and a single star at 20.
        Vector2 inSet = new Vector2(20f, 40f);
        if (starsToDraw != 1)
        {
            inSet.x -= 10 * (starsToDraw - 1);
        }

        Vector2 newInSet = inSet;

        if (line == 1)
        {
            for (int i = 0; i < starsToDraw; i++)
            {
                // Stars that have already flown (index below the snapshot of missionStarToAnimate)
                // get alpha 0; the rest use levelUpToMissionIconsColor, which StartLevelUp fades.
                GUI.color = levelUpToMissionIconsColor;
                if (i < tempAnimateStar)
                {
                    currentMissionStarColor.a = 0.0f;
                    GUI.color = currentMissionStarColor;
                }

                DrawIconStar(i, newInSet);
                newInSet.x += 20;
                GUI.color = Color.white;
            }
        }

        if (line == 2)
        {
            newInSet.y = 0;
            for (int i = 3; i < starsToDraw + 3; i++)
            {
                GUI.color = levelUpToMissionIconsColor;
                if (i < tempAnimateStar)
                {
                    currentMissionStarColor.a = 0.0f;
                    GUI.color = currentMissionStarColor;
                }

                DrawIconStar(i, newInSet);
                newInSet.x += 20;
                GUI.color = Color.white;
            }
        }
    }


    /// <summary>
    /// Draws back to front every frame while enabled: mission panel, reputation panel, mission
    /// window, star rows and, on top, the level-up banner. mainColor tints most of it, so the popup
    /// fades as a whole.
    /// </summary>
    public void OnGUI()
    {
        GUI.color = mainColor;
        Vector2 backPointToDraw = new Vector2(Screen.width / 2, Screen.height / 2);
        GUI.DrawTexture(new Rect(backPointToDraw.x - (missionBackGround.width / 2) + missionBackGroundOffSet.x, backPointToDraw.y - (missionBackGround.height / 2) + missionBackGroundOffSet.y, missionBackGround.width, missionBackGround.height), missionBackGround);
        GUI.Label(new Rect(backPointToDraw.x - (missionBackGround.width / 2) + missionBackGroundOffSet.x, backPointToDraw.y - (missionBackGround.height / 2) + missionBackGroundOffSet.y, missionBackGround.width, missionBackGround.height), LanguageManager.GetText("mission_complete"), mainFontStyle);
        GUI.DrawTexture(new Rect(backPointToDraw.x - (starsBackGround.width / 2) + starsBackGroundOffSet.x, backPointToDraw.y - (starsBackGround.height / 2) + starsBackGroundOffSet.y, starsBackGround.width, starsBackGround.height), starsBackGround);
        GUI.Label(new Rect(backPointToDraw.x - (starsBackGround.width / 2) + starsBackGroundOffSet.x, backPointToDraw.y - (starsBackGround.height / 2) + starsBackGroundOffSet.y, starsBackGround.width, starsBackGround.height), (reputationId + 1) + " - " + reputationName, starsFontStyle);
        missionWindowsPos = new Vector2(backPointToDraw.x - (missionAreaBackGround.width / 2) + missionAreaBackGroundOffSet.x + 4, backPointToDraw.y - (missionAreaBackGround.height / 2) + missionAreaBackGroundOffSet.y + 4);
        // The window rect starts 4 px inside the mission area background and is 10 px smaller in
        // each dimension.
        GUI.Window(0, new Rect(missionWindowsPos.x, missionWindowsPos.y, missionAreaBackGround.width - 10, missionAreaBackGround.height - 10), MissionWindow, "", test);

        // Up to 5 stars use one row, whose filled stars are drawn even before eventStarted. More
        // stars are split as starsNumber/2 above and the rest below, e.g. 7 gives 3 and 4.
        if (starsNumber <= 5)
        {
            DrawStarLine(starsNumber, starsNumber, 0f, false);
            DrawStarLine(starsNumber, currentFrontStar, 0f, true);
        }
        else
        {
            int numberOfStars = starsNumber / 2;

            DrawStarLine(numberOfStars, numberOfStars, distance.y / 2.0f, false);
            if (starsNumber % 2 == 0)
            {
                DrawStarLine(numberOfStars, numberOfStars, -distance.y / 2.0f, false);
            }
            else
            {
                DrawStarLine(numberOfStars + 1, numberOfStars + 1, -distance.y / 2.0f, false);
            }

            if (eventStarted)
            {
                // The upper row fills first, and the lower row gets currentFrontStar minus the
                // upper count. For example, 7 stars with currentFrontStar 5 draw 3 static above
                // and 2 below, the second of them animated. A count of 0 or less draws nothing
                // below.
                DrawStarLine(numberOfStars, currentFrontStar, distance.y / 2.0f, true);

                if (starsNumber % 2 == 0)
                {
                    DrawStarLine(numberOfStars, currentFrontStar - numberOfStars, -distance.y / 2.0f, true);
                }
                else
                {
                    DrawStarLine(numberOfStars + 1, currentFrontStar - numberOfStars, -distance.y / 2.0f, true);
                }
            }
        }

        if (showLevelUp)
        {
            GUI.color = levelUpColor;
            // The banner is scaled by levelUpBGMultiplier about the screen centre.
            GUI.DrawTexture(new Rect(backPointToDraw.x - ((levelUpBackGround.width * levelUpBGMultiplier) / 2), backPointToDraw.y - ((levelUpBackGround.height * levelUpBGMultiplier) / 2), levelUpBackGround.width * levelUpBGMultiplier, levelUpBackGround.height * levelUpBGMultiplier), levelUpBackGround);
            GUI.Label(new Rect(backPointToDraw.x, backPointToDraw.y, levelUpBackGround.width * levelUpBGMultiplier, levelUpBackGround.height * levelUpBGMultiplier), LanguageManager.GetText("NewReputation") + "\n" + reputationName, newReputation);
            if (reputationLvlCount < 9)
            {
                reputationLvlCount++;
            }

            DrawStar(false, new Vector2(20, 40), 2, 2);
        }


    }

    /// <summary>
    /// GUI.Window callback, so its coordinates are window-local. It draws nothing until
    /// ChangeMission has set the textures, which then need entries at indices 0 and 1, layered in
    /// the same rect.
    /// </summary>
    public void MissionWindow(int id)
    {
        if (currentMissionTexture != null)
        {
            missionFontStyle.fontSize = AdjustText.AdjustFontSize(currentMissionName);

            GUI.Label(new Rect(missionIconOffSet.x + missionAreaShowAnimationOffSet.x, missionIconOffSet.y + missionAreaShowAnimationOffSet.y, missionAreaBackGround.width, missionAreaBackGround.height), currentMissionName, missionFontStyle);

            GUI.DrawTexture(new Rect(missionIconOffSet.x + missionAreaShowAnimationOffSet.x, missionIconOffSet.y + missionAreaShowAnimationOffSet.y, currentMissionTexture[0].width, currentMissionTexture[0].height), currentMissionTexture[0]);
            GUI.DrawTexture(new Rect(missionIconOffSet.x + missionAreaShowAnimationOffSet.x, missionIconOffSet.y + missionAreaShowAnimationOffSet.y, currentMissionTexture[1].width, currentMissionTexture[1].height), currentMissionTexture[1]);

            GUI.color = missionStarColor;

            DrawIconStarLine(iconStarsToDraw, 1);
            DrawIconStarLine(iconStarsToDraw - 3, 2);

            GUI.color = Color.white;


        }
    }

}
