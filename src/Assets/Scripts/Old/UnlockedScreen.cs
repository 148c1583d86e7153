/*
 * Displays queued rewards one at a time. Update starts the coroutine while started is false, and
 * the coroutine dequeues a reward. UpdateInformations colours the background and heading by reward
 * type. Show3DModel spawns the matching prefab under objectParentTransform and slides it in and
 * out. After the hold time, the screen either rearms for the next reward or hands over to the
 * end-round screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//UnlockedEquipmentScreen is for displaying the unlocked equipment and request the new Info to the UnlockedManager
public class UnlockedEquipmentScreen : MonoBehaviour 
{
	public GUIText mainText;
	public GUIText congratulationsText;
	public GUIText congratulationsShadow;
	public GUITexture unlockedBackground;
    public bool started;
    /// <summary>
    /// Static, so one value sets both the text wait in NewEquipmentAnimation and how long
    /// Show3DModel holds the model.
    /// </summary>
    public static float SCREEN_SHOW_TIME = 4; // time in seconds

	public Texture blueBg, lightGreenBg, darkGreenBg, orangeBg, redBg, violetBg, yellowBg;
    public Camera camera3dObjects;
    public Transform objectParentTransform;

    public void Awake()
    {
        // The 3D camera stays off until Show3DModel finds a model to display.
        camera3dObjects.enabled = false;
    }

	public IEnumerator NewEquipmentAnimation ()
	{
        // Set before the first yield, because StartCoroutine runs this far at once, so Update does
        // not start a second copy next frame.
        started = true;
        // Expects at least one queued reward, and each run consumes one.
        MissionReward reward = UnlockedManager.unlockedItens.Dequeue();
        UpdateInformations(reward);
        yield return new WaitForSeconds(SCREEN_SHOW_TIME);

        if (UnlockedManager.HasNewUnlockedItem())
        {
            yield return new WaitForSeconds(1f);
            // Clearing started lets Update launch this coroutine again for the next queued reward.
            started = false;
            ScreenManager.instance.ShowScreen("UnlockedScreen");
        }
        else
        {
            // With the queue empty, the end-round event starts and its screen replaces this one.
            EndRound.instance.StartEvent();
            ScreenManager.instance.ShowScreen("EndRound");
        }
	}

    private void Update()
    {
        if (!started)
        {
            congratulationsText.text = LanguageManager.GetText("Congratulations");
            congratulationsShadow.text = LanguageManager.GetText("Congratulations");
            StartCoroutine(NewEquipmentAnimation());         
        }
    }
	
	public void UpdateInformations (MissionReward reward)
	{
            Texture bgColor = null;
            // Reward types not listed here keep a null background and a clear text colour.
            UnityEngine.Color textColor = UnityEngine.Color.clear;
            switch (reward.missionRewardType)
            {
                case MissionRewardType.NewArmor:
                    bgColor = yellowBg;
                    textColor = new Color(1, 0.8f, 0.3f, 1f);
                    break;
                case MissionRewardType.NewCar:
                // Car and money rewards share the light green style, where 128f / 255 is about
                // 0.5.
                case MissionRewardType.Money:
                    bgColor = lightGreenBg;
                    textColor = new Color(128f / 255, 1f, 128f / 255, 1f);
                    break;
                case MissionRewardType.NewEngine:
                    bgColor = redBg;
                    textColor = new Color(0.9f, 0.2f, 0.2f, 1f);                            
                    break;
                case MissionRewardType.NewNitro:
                    bgColor = orangeBg;
                    textColor = new Color(1f, 128f / 255, 0f, 1f);
                    break;
                case MissionRewardType.NewPaintJob:
                    bgColor = darkGreenBg;
                    textColor = new Color(0.4f, 0.9f, 0.4f, 1f );
                    break;
                case MissionRewardType.NewTrigger:
                    bgColor = violetBg;
                    textColor = new Color(200f / 255, 120f / 255, 245f / 255, 1f);
                    break;
                case MissionRewardType.NewWheel:
                    bgColor = blueBg;
                    textColor = new Color(0.6f, 0.75f, 0.9f, 1f);
                    break;

            }

            unlockedBackground.texture = bgColor;
			mainText.text = LanguageManager.GetText (reward.ToString ());        

            // Long localized names get a smaller font: a text of 60 characters or more gets size
            // 20, and one of 59 gets 30.
            if(mainText.text.Length >= 60)
                mainText.fontSize =20;
            else
            mainText.fontSize = 30;


            congratulationsText.material.color = textColor;
            // The model show runs as its own coroutine, alongside the wait in
            // NewEquipmentAnimation.
            StartCoroutine(Show3DModel(reward));
	}

    public IEnumerator Show3DModel(MissionReward reward)
    {
        bool gameObjectFound = true;

        AudioManager.PlayInterfaceSound("Game_Unlocked", false, false, 0.8f);
        // The reward type, cast to int, indexes unlockedEquipment, and objectIndex indexes its
        // equipments. If either is out of range, an error is logged and no model is shown.
        if (PlayersManager.instance.unlockedEquipment.Length <= (int)reward.missionRewardType)
        {           
            Debug.LogError("Não foi possível encontrar item para exibir na tela. Reward " + (int)reward.missionRewardType + ", level " + reward.objectIndex);
            gameObjectFound = false;
        }
        else if (PlayersManager.instance.unlockedEquipment[(int)reward.missionRewardType].equipments.Length <= reward.objectIndex)
        {
            Debug.LogError("Não foi possível encontrar item para exibir na tela. Reward " + (int)reward.missionRewardType + ", level " + reward.objectIndex);
            gameObjectFound = false;
        }

        if (gameObjectFound)
        {
            this.camera3dObjects.enabled = true;
            GameObject newItemGO = Instantiate(PlayersManager.instance.unlockedEquipment[(int)reward.missionRewardType].equipments[reward.objectIndex], objectParentTransform.transform.position, objectParentTransform.transform.rotation) as GameObject;
            // Parented so the parent's animation and transform move the spawned model.
            newItemGO.transform.parent = objectParentTransform;

            // Prefabs with a GUITexture are 2D icons: the parent's animation stops and the icon
            // sits at viewport centre, sliding in from y 1.5, above the screen.
            if (newItemGO.GetComponent<GUITexture>() != null)
            {
                newItemGO.transform.parent.animation.Stop();
                newItemGO.transform.parent.rotation = Quaternion.identity;
                newItemGO.transform.position = new Vector3(0.5f, 0.5f, 5f);
                iTween.MoveFrom(newItemGO, iTween.Hash("y", 1.5f, "time", 1f));
                yield return new WaitForSeconds(SCREEN_SHOW_TIME);
                iTween.MoveTo(newItemGO, iTween.Hash("y", 1.5f, "time", 0.5f));
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                // 3D models play the parent's animation, drop in from world height 8, and rise
                // back before removal.
                newItemGO.transform.parent.animation.Play();
                iTween.MoveFrom(newItemGO, iTween.Hash("y", 8, "time", 1f));
                yield return new WaitForSeconds(SCREEN_SHOW_TIME);
                iTween.MoveTo(newItemGO, iTween.Hash("y", 8, "time", 0.5f));
                yield return new WaitForSeconds(0.5f);
            }

            // The camera is switched off and the instance destroyed, so no model lingers into the
            // next reward.
            this.camera3dObjects.enabled = false;
            Destroy(newItemGO);
        }
    }
}
