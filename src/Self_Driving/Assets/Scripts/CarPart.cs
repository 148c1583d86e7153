/*
 * Tags a GameObject with the kind of car part it is.
 */
using UnityEngine;

public class CarPart : MonoBehaviour {
	public CarPartType carPart;
}
