/*
 * Each frame sets isChasing when the first object tagged Player is closer than seeDistance, and
 * clears it otherwise or when no such object exists.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {
	public bool isChasing;
	public float seeDistance = 50;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		if (players.Length == 0) {
			isChasing = false;
			return;
		}
		// Only the first tagged object is checked, not the nearest.
		GameObject player = players[0];
		float distPlayer = Vector3.Distance (player.transform.position, transform.position);
		
		if (distPlayer < seeDistance) {
			isChasing = true;
		} else {
			isChasing = false;
		}
	}
}
