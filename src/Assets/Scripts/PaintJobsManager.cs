/*
 * Each frame hides the child labels from index paintJobsAvaliable onward. With 2 available out of
 * 5, labels 2 to 4 are hidden.
 */
using UnityEngine;

public class PaintJobsManager : MonoBehaviour {

	private Player player;
	public GUIText[] paintJobs;

	public void Awake()
	{
		paintJobs = gameObject.GetComponentsInChildren<GUIText>();
	}

	public void Start()
	{
		player = PlayersManager.instance.GetPlayer();
	}

	public void Update () 
	{
		for(int i = player.paintJobsAvaliable; i < paintJobs.Length; i++)
		{
			paintJobs[i].gameObject.active = false;
		}
	}
}
