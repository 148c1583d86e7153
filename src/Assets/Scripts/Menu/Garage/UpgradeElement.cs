using UnityEngine;


/// <summary>
/// Base with empty hooks. Awake is virtual so subclasses can override it.
/// </summary>
public class UpgradeElement : MonoBehaviour {
	public float price;
	public ElementState state;
	public int tab;
	public int item;
		
	public virtual void Awake()
	{}		
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown()
	{}
}
