/*
 * Same key-sequence watcher as Cheat with a longer word; completing it calls PlayerPrefsManager to
 * unlock all equipment and disables the component.
 */
using UnityEngine;
using System.Collections;

public class Cheat1 : MonoBehaviour {
	
	private int position = 0;
	private string word = "t|r|a|f|f|i|c|s|l|a|m|a|r|e|n|a";
	private string[] source;
	
	private void Start(){
		source = word.Split("|"[0]);
	}
	
	private void FixedUpdate() {
		// GetKey stays true while a key is held, so one long press can match a run of the same
		// letter, such as the two f's.
		if(Input.GetKey(source[position])) {
			position++;
			
			if (position >= source.Length) {
				PlayerPrefsManager.instance.UnlockAllEquipments();
				StopAllCoroutines();
				enabled = false;
			}
			
			StopAllCoroutines();
			StartCoroutine("Reset");
		} else if (Input.inputString.Length > 0) {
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
