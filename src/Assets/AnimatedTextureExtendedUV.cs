/*
 * Plays a sprite-sheet animation by moving and scaling the material's main texture every frame. It
 * picks one cell of a colCount by rowCount grid from elapsed time, fps and the starting row and
 * column.
 */
using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour {

	public int colCount = 4;
	public int rowCount = 4;
	public int rowNumber = 0;
	public int colNumber = 0;
	public int totalCells = 4;
	public int fps = 10;
	
	public Material material;
	Vector2 offset;
	
	void Update () { 
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	}
	
	void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps){
		// The frame index grows with Time.time and wraps at totalCells; e.g. with fps 10 and
		// totalCells 4, at 1.25 s the index is 12 % 4 = 0.
		int index  = (int)(Time.time * fps);
			index %= totalCells; 
		
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		
		Vector2 size = new Vector2(sizeX, sizeY);
		
	    var uIndex = index % colCount;     
		var vIndex = index / colCount;
		
		float offsetX = (uIndex + colNumber) * size.x;
		// Y is flipped because texture V starts at the bottom: with rowCount 4 and row 0 the
		// offset is 0.75, the top strip.
		float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;		
		   
		Vector2 offset = new Vector2(offsetX, offsetY);
		   
		material.SetTextureOffset("_MainTex", offset);
		material.SetTextureScale("_MainTex", size);	
	}
}
