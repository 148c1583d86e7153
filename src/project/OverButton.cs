using UnityEngine;

public class OverButton : MonoBehaviour {

    public Texture selectedTex;
    public Texture unselectedTex;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Runs every frame while the cursor hovers and needs a GUITexture here.
    /// </summary>
    void OnMouseOver() {
        this.guiTexture.texture = selectedTex;
    }

    void OnMouseExit() {
        this.guiTexture.texture = unselectedTex;
    }
}
