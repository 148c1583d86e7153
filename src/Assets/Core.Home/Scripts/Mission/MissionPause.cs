/*
 * Fills up to three mission slots, each a background, a symbol and a name text, from the mission
 * manager's active missions, and toggles a completed marker over each slot. Start fills the slots
 * once from a snapshot of the active list. The marker methods read the live list every time they
 * run. Other screens reach this component through the static instance and call
 * HideMissonCompleteTexture before ShowMissonCompleteTexture.
 */
using UnityEngine;

public class MissionPause : MonoBehaviour
{
	
	//BACKGROUND
	public GUITexture backgroundMissionOne;
	public GUITexture backgroundMissionTwo;
	public GUITexture backgroundMissionThree;
	
	//SYMBOL
	public GUITexture symbolMissionOne;
	public GUITexture symbolMissionTwo;
	public GUITexture symbolMissionThree;
	
	//BACKGROUND TEXTURES
	public Texture blueBg;
	public Texture lightGreenBg;
	public Texture darkGreenBg;
	public Texture orangeBg;
	public Texture redBg;
	public Texture violetBg;
	public Texture yellowBg;

	//SYMBOL TEXTURES
	public Texture symbolCash;
	public Texture symbolDestroy;
	public Texture symbolDestroyBurg;
	public Texture symbolDestroyGas;
	public Texture symbolHotDog;
	public Texture symbolDestroyTable;
	public Texture symbolEliminate;
	public Texture symbolPerform;
	public Texture symbolWinRound;
		
	//TEXT
	public GUIText missionTextOne;
	public GUIText missionTextTwo;
	public GUIText missionTextThree;
	
	public Texture completedTexture;
	public Transform missionCompletedOneTexture;
	public Transform missionCompletedTwoTexture;
	public Transform missionCompletedThreeTexture;
	
	//MISSIONS
	public Mission[] missionList;
	
	public static MissionPause instance;

	public int Y_INSET = 65;
	
	public Texture texMission;
	public Texture texBackGround;

	private void Awake()
	{
		// Set in Awake so the mission screen and the pause back button can reach this component
		// through the static field.
		instance = this;
	}

	
	// Use this for initialization
	void Start () 
	{						
		missionList = MissionManager.instance.activeMissions.ToArray();
		
		// With fewer than three active missions the loop stops early, and the remaining slots keep
		// whatever the scene gave them. Missions past the third are not shown.
		for (int i=0; i<3 && i<missionList.Length; i++){
			string missionName = MissionManager.RetriveMissionName(missionList[i]);
			
			if (i == 0) {
				// The icon array holds the background texture at index 0 and the symbol at index
				// 1.
				Texture[] tmptex = MissionManager.RetriveMissionIcon(missionList[i]);
				backgroundMissionOne.texture = tmptex[0];
				symbolMissionOne.texture = tmptex[1];
				missionTextOne.fontSize = AdjustText.AdjustFontSize(missionName);
				missionTextOne.text = missionName;			
			}
			
			if (i == 1) {
				Texture[] tmptex = MissionManager.RetriveMissionIcon(missionList[i]);
				backgroundMissionTwo.texture = tmptex[0];
				symbolMissionTwo.texture = tmptex[1];
				missionTextTwo.fontSize = AdjustText.AdjustFontSize(missionName);
				missionTextTwo.text = missionName;			
			}
			
			if (i == 2) {
				Texture[] tmptex = MissionManager.RetriveMissionIcon(missionList[i]);
				backgroundMissionThree.texture = tmptex[0];
				symbolMissionThree.texture = tmptex[1];
				missionTextThree.fontSize = AdjustText.AdjustFontSize(missionName);
				missionTextThree.text = missionName;			
			}
			
		}
	}
	
	/// <summary>
	/// Turns all three markers off. ShowMissonCompleteTexture only ever turns markers on, so
	/// callers run this first to make sure a slot whose mission is not completed now loses its
	/// marker.
	/// </summary>
	public void HideMissonCompleteTexture()
	{
		missionCompletedOneTexture.gameObject.SetActiveRecursively(false);
		missionCompletedTwoTexture.gameObject.SetActiveRecursively(false);
		missionCompletedThreeTexture.gameObject.SetActiveRecursively(false);
	}
	
	
	public void ShowMissonCompleteTexture()
	{
		// Slot i follows the mission now at index i of the live list. For example, with two
		// missions where only the second is completed, only the second marker is enabled.
		for (int i=0; i < 3 && i < MissionManager.instance.activeMissions.Count; i++)
		{
			if ( MissionManager.instance.activeMissions[i].completed )
			{
				if (i == 0)
					missionCompletedOneTexture.gameObject.SetActiveRecursively(true);
				if (i == 1)
					missionCompletedTwoTexture.gameObject.SetActiveRecursively(true);
				if (i == 2)
					missionCompletedThreeTexture.gameObject.SetActiveRecursively(true);				
			}
		}
	}	
}
