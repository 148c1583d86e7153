using UnityEngine;

public class ObjectsPerLevel : MonoBehaviour {

	public int level;

	// Use this for initialization
	void Start () {
		// Disables this object and its children unless the current round equals level.
		if (TournamentManager.instance.GetCurrentRound()!=level)
		{
			gameObject.SetActiveRecursively (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
