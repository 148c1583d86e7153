/*
 * Starts the loading screen's scene change once that scene is loaded.
 */
using UnityEngine;

public class TrademarksCameraEvent : MonoBehaviour {


	void CanGoToGarage()
	{
		LoadingStatus.instance.ChangeScene();
	}
}
