/*
 * Watches for the key sequence in word; when every key has been matched it adds 150000 cash to the
 * local player and disables itself. Each matched key restarts a 2 s timer that resets progress,
 * and pressing a different key resets it at once.
 */
using UnityEngine;
using System.Collections;

public class Cheat : MonoBehaviour {

	private int position = 0;
	private string word = "m|a|k|e|m|e|r|i|c|h";
	private string[] source;

	private void Start(){
		// Splits on '|' into single-character key names for Input.GetKey.
		source = word.Split("|"[0]);
	}

	private void FixedUpdate() {
		if(Input.GetKey(source[position])) {
			position++;

			if (position >= source.Length) {
				if(PlayersManager.instance != null && PlayersManager.instance.GetPlayer() != null){
					PlayersManager.instance.GetPlayer().AddCash(150000);	
				}
				StopAllCoroutines();
				enabled = false;
			}

			StopAllCoroutines();
			StartCoroutine("Reset");
		} else if (Input.inputString.Length > 0) {
			// Typing the last matched character again keeps progress; any other character restarts
			// from the first key.
			if (position <= 0 || Input.inputString != source[position - 1]) {
				position = 0;
				StopAllCoroutines();
			}
		}
	}

	private IEnumerator Reset(){
		yield return new WaitForSeconds(2);
		position = 0;
	}
}
