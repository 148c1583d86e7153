/*
 * A pickup placed in the level. It registers with ItemManager on Start and keeps its plane turned
 * toward the main camera. On trigger contact it passes itself and the touching car to
 * ItemManager.ActiveItem, then stays marked used until it is enabled again. Explosive triggers
 * react only to a car that is not AI; every other type reacts to any car with a CarEntity.
 */
using UnityEngine;
[RequireComponent(typeof(SphereCollider))]

public class Item : MonoBehaviour
{
    public ItemType itemType;

    public GameObject itemPlane;
    private bool used = false;

    private GameObject carObject;
    public string  explosionPlace;
    

    public bool activeItem = false;

    public void Start()
    {
        ItemManager.instance.AddToItemList(this);
    }

    public void Update()
    {
        //Apenas para arrumar o desenho do item no mapa
        if (itemPlane)
        {
            itemPlane.transform.LookAt(Camera.main.transform);
        }
    }

    public void OnEnable()
    {
        // Clears the used flag when ItemManager shows the object again, so a respawned pickup can
        // be collected once more.
        used = false;
    }


    #region OnTriggerEnter
    public void OnTriggerEnter(Collider collider)
    {
        if (!used && !CarMain.ampActivated)
        {
            // Assumes the touching collider sits two levels below the car object that holds
            // CarEntity.
            carObject = collider.transform.parent.transform.parent.gameObject;
            CarEntity ce = carObject.transform.GetComponent<CarEntity>();

            switch (itemType)
            {
                case ItemType.ExplosiveTrigger:
                    if (ce != null && !ce.isIA)
                    {
                        if (ce != null)
                        {
                            ItemManager.instance.ActiveItem(this, carObject);
                            used = true;
                        }
                    }
                    break;
                default:
                    // If the car reach the item, activate the item
                    if (ce != null)
                    {
                        ItemManager.instance.ActiveItem(this, carObject);
                        used = true;
                    }
                    break;
            }
        }
    }
    #endregion
    public void OnDrawGizmos()
    {
        if (itemType == ItemType.InfiniteNitro)
            Gizmos.color = Color.red;
        else
            Gizmos.color = Color.yellow;


        Gizmos.DrawSphere(transform.position, 0.3f);
    }
}
