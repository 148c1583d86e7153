/*
 * Turns a GUITexture into a hover-highlighted arrow for the round carousel; a click on the object
 * named "Back Round Button" or "Next Round Button" sends GoLeft or GoRight to target.
 */
using UnityEngine;

public class MoveUsingButtons : MonoBehaviour
{
    public Texture selectedTex;
    public Texture unselectedTex;
    public GameObject target;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseOver()
    {
        this.guiTexture.texture = selectedTex;
    }
    void OnMouseExit()
    {
        this.guiTexture.texture = unselectedTex;
    }
    void OnMouseDown()
    {
        // Clicks are dropped while a step is running. Clearing checkClicked first stops a second
        // click from starting another step before setNewInitialPosition unlocks input.
        if (MoveRoundTextures.instance.checkClicked)
        {
            if (this.gameObject.name == "Back Round Button")
            {
                MoveRoundTextures.instance.checkClicked = false;
                target.SendMessage("GoLeft");
            }
            else if (this.gameObject.name == "Next Round Button")
            {
                MoveRoundTextures.instance.checkClicked = false;
                target.SendMessage("GoRight");
            }
        }
    }
}
