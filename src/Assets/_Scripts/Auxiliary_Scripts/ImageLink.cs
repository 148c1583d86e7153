/*
 * Each instance adds itself to a shared static list while it exists and opens its link when
 * clicked. Hovering one fades all the other registered objects to half opacity, and leaving
 * restores them.
 */
using UnityEngine;

public class ImageLink : MonoBehaviour {

    public string link;
    public static System.Collections.Generic.List<ImageLink> imageLinks = new System.Collections.Generic.List<ImageLink>();
    public void Awake() {
        imageLinks.Add(this);
    }
    public void OnDestroy() {
        imageLinks.Remove(this);
    }
    public void OnMouseDown() {
        Application.OpenURL(link);
    }
    public void OnMouseOver() {
        Fade(0.5f);
    }
    public void OnMouseExit() {
        Fade(1.0f);
    }
    private void Fade(float value) {
        foreach (ImageLink i in imageLinks) {
            if (i != this) {
                iTween.FadeTo(i.gameObject, value, 0.1f);
            }
        }
    }
}
