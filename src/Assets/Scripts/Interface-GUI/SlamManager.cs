/*
 * Shows completed missions one at a time as a banner that bounces down from the top of the screen,
 * holds, and then slides back. ActiveCompletedMision queues a mission, and Update dequeues the
 * next one only while no banner is active. ShowMission fills the shared icon, text and star fields
 * and drives animationOffSet.y through iTween, while OnGUI draws the banner from those fields as
 * long as activated is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CompletedMissionScreenManager : MonoBehaviour {

    public static CompletedMissionScreenManager instance;
    private bool activated = false;
    public Texture backGround;
    public Texture backGround2;
    public GUIStyle textStyle;
    public Vector2 offSet;
    public Vector2 offSet2;

    /// <summary>
    /// Starts 60 pixels above the rest position so the banner begins hidden.
    /// </summary>
    private Vector2 animationOffSet = new Vector2(0, -60);

    private Texture[] missionIcon;
    private string missionText;
    private int starsQuantity;
    public Texture backStar;
    public Texture star;
    public Vector2 starSpacement;
    
    public Queue<Mission> missionQueue = new Queue<Mission>();

    private GUIStyle guiStyle = new GUIStyle();

    public void Awake() {
        instance = this;
    }

    public void Update() {
        if (missionQueue.Count > 0 && !activated ) {
            StartCoroutine( ShowMission(missionQueue.Dequeue()));
        }
    }

    IEnumerator ShowMission(Mission mission) {
        missionIcon = MissionManager.RetriveMissionIcon(mission);
        missionText = MissionManager.RetriveMissionName(mission);
        starsQuantity = mission.starsReward;
        // Set before the first yield, so Update cannot start a second mission on the next frame.
        activated = true;
            iTween.ValueTo(this.gameObject, 
				               iTween.Hash(
					           "from", -60,
					           "to", 0,
					           "time", 1,
					           "onupdate", "UpdateAnimationOffSetY",
					           "easeType", iTween.EaseType.easeOutBounce));
            // Covers the 1-second drop plus 1 second of hold; with the 1-second rise and the final
            // wait, each mission takes 3 seconds.
            yield return new WaitForSeconds(2);
            iTween.ValueTo(this.gameObject, 
				               iTween.Hash(
					           "from", 0,
					           "to", -60,
					           "time", 1,
					           "onupdate", "UpdateAnimationOffSetY",
					           "easeType", iTween.EaseType.easeInBounce));
            yield return new WaitForSeconds(1);
            activated = false;

    }

    public void ActiveCompletedMision(Mission mission) {
        missionQueue.Enqueue(mission);
    }

    public void OnGUI() {
        Vector2 corner = new Vector2(Screen.width / 2, 0);

        if (activated) {
            // Textures are drawn at half size, so subtracting a quarter of their width centers the
            // banner on the screen's middle before offsets.
            GUI.Window(1, new Rect(corner.x - backGround.width / 4 + offSet.x + animationOffSet.x, corner.y - backGround.height / 4 + offSet.y + animationOffSet.y, backGround.width / 2, backGround.height / 2), MissionCompleted, string.Empty, guiStyle);
        }
    }

    private void MissionCompleted(int id) {
        GUI.DrawTexture(new Rect(0, 0, backGround.width / 2, backGround.height / 2), backGround);
        GUI.DrawTexture(new Rect(offSet2.x, offSet2.y, backGround2.width / 2, backGround2.height / 2), backGround2);
        textStyle.fontSize = AdjustText.AdjustFontSize(missionText);
        GUI.Label(new Rect(offSet2.x, offSet2.y, backGround2.width, backGround2.height / 2), missionText, textStyle);
        // Two icon layers are drawn at the same spot, so missionIcon needs at least two entries.
        GUI.DrawTexture(new Rect(offSet2.x + 4, offSet2.y + 4, missionIcon[0].width / 2, missionIcon[0].height / 2), missionIcon[0]);
        GUI.DrawTexture(new Rect(offSet2.x + 4, offSet2.y + 4, missionIcon[1].width / 2, missionIcon[1].height / 2), missionIcon[1]);
        // The first line shows up to three stars and the second up to two, so 5 stars give 3 and
        // 2, and 2 stars give 2 and none.
        DrawIconStarLine(starsQuantity, 1);
        DrawIconStarLine(starsQuantity - 3, 2);
    }

    public void DrawIconStar(int i, Vector2 inSet) {
        GUI.DrawTexture(new Rect(offSet2.x + inSet.x + 3, offSet2.y + inSet.y + 3, star.width / 8, star.height / 8), star);
    }

    public void DrawIconStarLine(int starsToDraw, int line) {
        if(line == 1) {
			starsToDraw = Mathf.Clamp(starsToDraw,0,3);
		}
		if(line == 2) {
			starsToDraw = Mathf.Clamp(starsToDraw,0,2);
		}
		Vector2 position = new Vector2(starSpacement.x, starSpacement.y);
		// Shifts the start left by half a spacing per extra star to center the line; with spacing
		// 20, three stars sit at 0, 20 and 40, centered on 20.
		if(starsToDraw != 1) {
        	position.x -= (starSpacement.x / 2) * (starsToDraw - 1);
		}
        Vector2 firstStarospitionOffSet = position;
        
		if(line == 1) {
	        for (int i = 0; i < starsToDraw ; i++) {
	            DrawIconStar(i, firstStarospitionOffSet);
	            
				firstStarospitionOffSet.x += starSpacement.x;
	        }
		} 
		
		if(line == 2) {
			// The second line uses y 0, where the first uses starSpacement.y.
			firstStarospitionOffSet.y = 0;
			for (int i = 3; i < starsToDraw + 3 ; i++) {
	            DrawIconStar(i, firstStarospitionOffSet);
	            
				firstStarospitionOffSet.x += starSpacement.x;
	        }
		}
    }

    void UpdateAnimationOffSetX(float x) {
        animationOffSet.x = x;
    }
    void UpdateAnimationOffSetY(float y) {
        animationOffSet.y = y;
    }
}
