/*
 * Runs a horizontal carousel of round cards. Each card in arrayRounds, with its RoundText labels,
 * sits delta (400) pixels from the next, and a step left or right slides every card by delta. A
 * step has two phases: iTween.ValueTo drives moveTex from 0 to delta over 0.2 s, drawing each
 * frame from the committed offsets plus the partial shift, and then setNewInitialPosition folds
 * the full shift into INITIAL_POSITION_X and xPositionElements. checkClicked locks input between
 * those phases: callers clear it when a step starts, and it is set again by setNewInitialPosition
 * or when a step is refused at either end. currentRound is 1-based while arrayRounds is 0-based.
 */
using UnityEngine;

public class MoveRoundTextures : MonoBehaviour
{

    /// <summary>
    /// Card y, width and height are the same in CreateTextures and moveTex, so sliding changes only
    /// x.
    /// </summary>
    private const float POSITION_Y = -137;
    private const float WIDTH = 300;
    private const float HEIGHT = 255;
    /// <summary>
    /// Input lock: true when a new step may start. It is cleared by the key handling here and by
    /// MoveUsingButtons, and restored by setNewInitialPosition or a refused step.
    /// </summary>
    public bool checkClicked = true;
    /// <summary>
    /// Direction of the step in progress. moveTex reads it to pick the sign of the shift, and
    /// setNewInitialPosition reads and clears it.
    /// </summary>
    private bool left = false;
    private bool right = false;
    private int qtyRounds;
    public TweenGUI[] arrayRounds;
    public Texture tex;
    /// <summary>
    /// Spacing between neighbouring cards, and the distance of one step.
    /// </summary>
    private float delta = 400;
    /// <summary>
    /// 1-based index of the selected card; arrayRounds[currentRound - 1] is the card shown at full
    /// alpha.
    /// </summary>
    public int currentRound = 1;
    /// <summary>
    /// Committed x of card 0. -147 is the home position; each step right lowers it by delta, so
    /// after k net steps right it is -147 - 400 * k.
    /// </summary>
    public float INITIAL_POSITION_X = -147;
    /// <summary>
    /// Committed x of the 15 card sub-elements, in the order CreateTextures and moveTex index them.
    /// setNewInitialPosition shifts every entry by delta on each step, so this array changes in
    /// place.
    /// </summary>
    private float[] xPositionElements = { -5, -139, -3, 45, -83, -83, -121, 109, -121, 109, 51, 51, 59, -35, 40 };
    /// <summary>
    /// Starts at 0 and grows by delta per card inside CreateTextures, giving card i the same extra
    /// delta * i that moveTex adds.
    /// </summary>
    private float OFFSET_GUITEXT_X;
    /// <summary>
    /// Set in Awake, so it refers to the latest MoveRoundTextures to wake; buttons and
    /// ReloadAvatars reach the carousel through it.
    /// </summary>
    public static MoveRoundTextures instance;

    public int GetCurrentRound()
    {
        return currentRound;
    }

    // Use this for initialization
    void Awake()
    {
        instance = this;
        // qtyRounds bounds every loop below, so it must be set before updateLanguage,
        // CreateTextures and Restart run.
        qtyRounds = arrayRounds.Length;
        updateLanguage();
        CreateTextures();
        Restart();
    }

    public static void ReloadAvatars()
    {
        // Does nothing until a carousel has woken. Passing true also reaches cards on inactive
        // objects.
        if (instance == null) return;
        RoundText[] RTs = instance.gameObject.GetComponentsInChildren<RoundText>(true);
        foreach (RoundText rt in RTs)
        {
            rt.UpdateRoundState();
        }
    }

    public void Restart()
    {
        // A 0-based card index taken from the tournament state, read before anything moves.
        int nextRound = findNextRound();

        //move the textures to the left, so it will be like first opened the car bank
        currentRound = 1;
        // Steps left without animation until card 0 is back at the home x. For example, from -947
        // two steps bring it to -147. Each moveTex draws the step, and setNewInitialPosition
        // commits it and clears left.
        while (INITIAL_POSITION_X < -147)
        {
            left = true;
            moveTex(delta);
            setNewInitialPosition();
        }

        transparentAllExcept(nextRound);
        //set camera to where from player should start
        while (currentRound < nextRound + 1)
        {
            right = true;
            moveTex(delta);
            setNewInitialPosition();
            currentRound++;
        }

    }

    /// <summary>
    /// round is a 0-based index. That card fades to full alpha and every other card to 0.3, each
    /// over 0.3 s.
    /// </summary>
    private void transparentAllExcept(int round)
    {
        for (int i = 0; i < qtyRounds; i++)
        {
            if (i != round)
            {
                iTween.FadeTo(arrayRounds[i].gameObject, iTween.Hash("alpha", 0.3f, "easeType", iTween.EaseType.easeInOutSine, "time", 0.3f));
            }
            else
            {
                iTween.FadeTo(arrayRounds[i].gameObject, iTween.Hash("alpha", 1f, "easeType", iTween.EaseType.easeInOutSine, "time", 0.3f));
            }
        }
    }

    /// <summary>
    /// Gives the 0-based index of the first round never played. If a blocked round is reached
    /// first, it gives the index before that round. If the loop ends without meeting either status,
    /// it gives 0, the first card.
    /// </summary>
    private int findNextRound()
    {
        for (int i = 0; i < qtyRounds; i++)
        {
            RoundStatus status = TournamentManager.instance.RetriveRound(i).GetRoundStatus();
            if (status == RoundStatus.NeverPlayed)
            {
                return i;
            }
            else if (status == RoundStatus.Block)
            {
                return i - 1;
            }
        }

        return 0;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Keys are read only while no step is running; the step methods restore checkClicked
        // afterwards.
        if (checkClicked)
        {
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                checkClicked = false;
                GoRight();
            }
            else if(Input.GetKeyDown(KeyCode.LeftArrow))
            {
                checkClicked = false;
                GoLeft();
            }
            else if (Input.GetKeyDown(KeyCode.Return))
            {
                // Return starts the selected round, converted to the 0-based index the tournament
                // uses.
                TournamentManager.instance.StartRound(currentRound - 1);
            }
        }
        
    }

    public void GoRight()
    {
        // At the last card no step starts, and checkClicked is set back at once so input is not
        // left locked.
        if (currentRound < qtyRounds)
        {
            MakeDeselectAnimation();
            currentRound++;
            // moveTex receives values from 0 to delta over 0.2 s. setNewInitialPosition runs when
            // the tween ends, committing the shift and unlocking input.
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", delta, "onupdate", "moveTex", "time", .2f, "oncomplete", "setNewInitialPosition"));
            // While right is set, moveTex negates its value, so the cards slide left to bring the
            // next card in.
            right = true;

            iTween.FadeTo(arrayRounds[currentRound - 1].gameObject, iTween.Hash("alpha", 1f, "easeType", iTween.EaseType.easeInOutSine, "time", 0.3f));
            MakeSelectAnimation();
            AudioManager.PlayInterfaceSound("Game_Garage_Option_switch", false, false, .8f);
        }
        else
        {
            checkClicked = true;
        }

    }
    public void GoLeft()
    {
        // Mirror of GoRight: it stops at card 1, and left makes moveTex add its value, so the
        // cards slide right.
        if (currentRound > 1)
        {
            MakeDeselectAnimation();
            currentRound--;
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", delta, "onupdate", "moveTex", "time", .2f, "oncomplete", "setNewInitialPosition"));
            left = true;
            MakeSelectAnimation();
            AudioManager.PlayInterfaceSound("Game_Garage_Option_switch", false, false, .8f);
        }
        else
        {
            checkClicked = true;
        }

    }

    /// <summary>
    /// Both methods use currentRound - 1, so they act on whichever card is selected at the call.
    /// GoRight and GoLeft therefore deselect before changing currentRound and select after.
    /// </summary>
    private void MakeSelectAnimation()
    {
        iTween.FadeTo(arrayRounds[currentRound - 1].gameObject, iTween.Hash("alpha", 1f, "easeType", iTween.EaseType.easeInOutSine, "time", 0.3f));
    }

    private void MakeDeselectAnimation()
    {
        iTween.FadeTo(arrayRounds[currentRound - 1].gameObject, iTween.Hash("alpha", 0.3f, "easeType", iTween.EaseType.easeInOutSine, "time", 0.3f));
    }

    private void CreateTextures()
    {
        string text;

        for (int i = 0; i < qtyRounds; i++)
        {
            // Round labels are zero-padded to two digits: i 0 gives "01" and i 9 gives "10".
            text = i >= 9 ? (i + 1).ToString() : ("0" + (i + 1).ToString());
            (arrayRounds[i].GetComponent("RoundText") as RoundText).noRound.text = text;

            // Card i starts delta * i to the right of INITIAL_POSITION_X; for example, card 2
            // starts at -147 + 800 = 653.
            float posX = INITIAL_POSITION_X + (delta * i);
            (arrayRounds[i].GetComponent("GUITexture") as GUITexture).pixelInset = new Rect(posX,
                POSITION_Y, WIDTH, HEIGHT);

            (arrayRounds[i].GetComponent("RoundText") as RoundText).cash.pixelOffset = new Vector2(xPositionElements[0] + OFFSET_GUITEXT_X, -108);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).cashBackground.pixelInset = new Rect(xPositionElements[1] + OFFSET_GUITEXT_X, -122,
                267, 32);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).lastScore.pixelOffset = new Vector2(xPositionElements[2] + OFFSET_GUITEXT_X, -72);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).newText.pixelOffset = new Vector2(xPositionElements[3] + OFFSET_GUITEXT_X, 45);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).noRound.pixelOffset = new Vector2(xPositionElements[4] + OFFSET_GUITEXT_X, 36);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).round.pixelOffset = new Vector2(xPositionElements[5] + OFFSET_GUITEXT_X, 90);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).survival.pixelOffset = new Vector2(xPositionElements[6] + OFFSET_GUITEXT_X, -19);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).survivalValue.pixelOffset = new Vector2(xPositionElements[7] + OFFSET_GUITEXT_X, -26);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).totalCash.pixelOffset = new Vector2(xPositionElements[8] + OFFSET_GUITEXT_X, -37);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).totalCashValue.pixelOffset = new Vector2(xPositionElements[9] + OFFSET_GUITEXT_X, -44);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).winner.pixelOffset = new Vector2(xPositionElements[10] + OFFSET_GUITEXT_X, 26);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).winnerName.pixelOffset = new Vector2(xPositionElements[11] + OFFSET_GUITEXT_X, 9);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).winnerTex.pixelInset = new Rect(xPositionElements[12] + OFFSET_GUITEXT_X, 0,
                75, 95.5f);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).winnerBackTex.pixelInset = new Rect(xPositionElements[13] + OFFSET_GUITEXT_X, 0,
                156, 50);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).lockedTex.pixelInset = new Rect(xPositionElements[14] + OFFSET_GUITEXT_X, -3,
                88, 96);
            OFFSET_GUITEXT_X = OFFSET_GUITEXT_X + delta;
        }
    }

    /// <summary>
    /// Draws every card at its committed position plus a partial shift, theValue, which runs from 0
    /// to delta during a tween. Halfway through a step right, theValue 200 becomes -200, so card 1
    /// sits at -147 + 400 - 200 = 53. At the end it sits at -147, where card 0 was.
    /// </summary>
    void moveTex(float theValue)
    {
        if (right) theValue = theValue * -1;

        for (int i = 0; i < qtyRounds; i++)
        {
            (arrayRounds[i].GetComponent("GUITexture") as GUITexture).pixelInset = new Rect(INITIAL_POSITION_X + (delta * i) + theValue,
                POSITION_Y, WIDTH, HEIGHT);

            (arrayRounds[i].GetComponent("RoundText") as RoundText).cash.pixelOffset = new Vector2(xPositionElements[0] + (delta * i) + theValue, -108);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).cashBackground.pixelInset = new Rect(xPositionElements[1] + (delta * i) + theValue, -122,
                267, 32);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).lastScore.pixelOffset = new Vector2(xPositionElements[2] + (delta * i) + theValue, -72);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).newText.pixelOffset = new Vector2(xPositionElements[3] + (delta * i) + theValue, 45);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).noRound.pixelOffset = new Vector2(xPositionElements[4] + (delta * i) + theValue, 36);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).round.pixelOffset = new Vector2(xPositionElements[5] + (delta * i) + theValue, 90);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).survival.pixelOffset = new Vector2(xPositionElements[6] + (delta * i) + theValue, -19);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).survivalValue.pixelOffset = new Vector2(xPositionElements[7] + (delta * i) + theValue, -26);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).totalCash.pixelOffset = new Vector2(xPositionElements[8] + (delta * i) + theValue, -37);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).totalCashValue.pixelOffset = new Vector2(xPositionElements[9] + (delta * i) + theValue, -44);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).winner.pixelOffset = new Vector2(xPositionElements[10] + (delta * i) + theValue, 26);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).winnerName.pixelOffset = new Vector2(xPositionElements[11] + (delta * i) + theValue, 9);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).winnerTex.pixelInset = new Rect(xPositionElements[12] + (delta * i) + theValue, 0,
                75, 95.5f);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).winnerBackTex.pixelInset = new Rect(xPositionElements[13] + (delta * i) + theValue, 0,
                156, 50);
            (arrayRounds[i].GetComponent("RoundText") as RoundText).lockedTex.pixelInset = new Rect(xPositionElements[14] + (delta * i) + theValue, -3,
                88, 96);
        }
    }

    /// <summary>
    /// Commits a finished step by lowering (right) or raising (left) INITIAL_POSITION_X and all 15
    /// element offsets by delta, so the next moveTex starts where this one ended. Only one flag is
    /// cleared per call, with right taking priority, and input is unlocked even when neither flag
    /// was set.
    /// </summary>
    private void setNewInitialPosition()
    {
        if (right)
        {
            INITIAL_POSITION_X -= delta;
            for (int i = 0; i < 15; i++)
            {
                xPositionElements[i] = xPositionElements[i] - delta;
            }
            right = false;
        }
        else if (left)
        {
            INITIAL_POSITION_X += delta;
            for (int i = 0; i < 15; i++)
            {
                xPositionElements[i] = xPositionElements[i] + delta;
            }
            left = false;
        }

        checkClicked = true;

    }

    /// <summary>
    /// Forwards to each card's RoundText so its labels use the current language.
    /// </summary>
    public void updateLanguage()
    {
        for (int i = 0; i < qtyRounds; i++)
        {
            (arrayRounds[i].GetComponent("RoundText") as RoundText).updateLanguage();
        }
    }
}
