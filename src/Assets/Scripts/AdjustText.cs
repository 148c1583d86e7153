/*
 * Returns font size 17 for text shorter than 51 characters and 15 otherwise.
 */
using UnityEngine;

public class AdjustText {
	private const int TEXT_SIZE = 51;
	
	public static int AdjustFontSize(string text) {
		if(text.Length < TEXT_SIZE)
			return 17;
		return 15;
	}
}
