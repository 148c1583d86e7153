/*
 * Tracks every Item in the scene and applies pickup effects. Items register through AddToItemList,
 * and once the list holds more than fifteen, further non-explosive items start hidden as a
 * reserve. When a used pickup is hidden, a random inactive item of a respawnable type (not
 * explosive, cash or EMP) is shown again after one to five seconds. This keeps the visible count
 * roughly steady. The explosive trigger also grants cash and briefly turns the camera to the
 * explosion site in slow motion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemManager : MonoBehaviour
{
    public static ItemManager instance;
    public List<Item> itemList = new List<Item>();

    public void OnLevelWasLoaded()
    {
        itemList.Clear();
    }

    public void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
	}

	/// <summary>
	/// Sets the target time scale to 0.5 and toggles the camera to its secondary target. After two
	/// seconds it toggles back and restores normal speed. WaitForSeconds counts scaled time, so the
	/// slowed wait lasts longer in real time.
	/// </summary>
	private IEnumerator StartCameraChange(CamSmoothFollow cam)
	{
		GameManager.instance.SetTimeScale(0.5f);
		cam.StartCameraChange();

		yield return new WaitForSeconds(2.0f);
		cam.StartCameraChange();
		GameManager.instance.SetTimeScale(1.0f);

	}


	/// <summary>
	/// carObject must carry a CarEntity. Pickup audio plays only for a car that is not AI. Timed
	/// effects stop the car's running item coroutine first, so a new pickup replaces the old one.
	/// Every path ends in HideItem, which may respawn another item.
	/// </summary>
	public void ActiveItem(Item item, GameObject carObject)
    {
        CarEntity ce = carObject.GetComponent<CarEntity>();
        ce.AddUsedItem(item);
        if (!ce.isIA)
        {
            AudioManager.PlayItemAudio(item);
        }
        switch (item.itemType)
        {
            case ItemType.InfiniteNitro:
                ce.StopItemCoroutine();
                ce.StartItemCoroutine(item.itemType);
                break;
            case ItemType.Shield:
                ce.StopItemCoroutine();
                ce.StartItemCoroutine(item.itemType);
                break;
            case ItemType.Cash:
                ce.ActiveCash();
                break;

            case ItemType.DoubleDamage:
                ce.StopItemCoroutine();
                ce.StartItemCoroutine(item.itemType);
                break;

            case ItemType.EMP:
                StartCoroutine(ce.ActiveEMP());
                break;

            case ItemType.ExplosiveTrigger:
                if (!ce.isIA)
                {
                    ce.player.AddSceneCash(500, 2);
					CamSmoothFollow cam = Camera.mainCamera.GetComponent<CamSmoothFollow>();
					cam.SetSecondaryTarget(ExplosionManager.instance.GetExplosionPlace(item.explosionPlace));
					StartCoroutine(StartCameraChange(cam));	
					ce.ActiveExplosiveTrigger(item);
                }
                break;
        }
        HideItem(item);
    }

    private const int MAX_ACTIVE_ITEMS = 15;

    public void HideItem(Item item)
    {
        if (item.itemType != ItemType.ExplosiveTrigger)
        {
            ActivateItemFromRespawnList();
        }

        item.activeItem = false;
        item.gameObject.SetActiveRecursively(false);
    }

    public void AddToItemList(Item item)
    {
        itemList.Add(item);

        if (item.itemType != ItemType.ExplosiveTrigger)
        {
            bool tutorialCash = TournamentManager.instance.isTutorial() && item.itemType == ItemType.Cash;
            // Example: with fifteen items registered, the sixteenth makes Count 16 > 15 and starts
            // hidden. In the tutorial, cash items always start hidden.
            if (itemList.Count > MAX_ACTIVE_ITEMS || tutorialCash)
            {
                item.gameObject.SetActiveRecursively(false);
                item.activeItem = false;
            }
            else
            {
                item.activeItem = true;
            }
        }
    }

    private void ActivateItemFromRespawnList()
    {
        if (HasItemToActivate())
        {
            Item item = null;
            int randomIndex = -1;
            // Draws random indices until it hits an eligible item. HasItemToActivate has just
            // confirmed one exists, so the loop ends. The int overload of Random.Range excludes
            // its upper bound, so the index stays inside the list.
            while (item == null)
            {
                randomIndex = (int)Mathf.Round(Random.Range(0, itemList.Count));
                if (itemList[randomIndex] != null)
                {
                    if (itemList[randomIndex].itemType != ItemType.ExplosiveTrigger
                        && itemList[randomIndex].itemType != ItemType.Cash
                        && itemList[randomIndex].itemType != ItemType.EMP
                        && !itemList[randomIndex].activeItem)
                        item = itemList[randomIndex];
                }
            }

            StartCoroutine(RespawnItem(item));
        }
    }

    private bool HasItemToActivate()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].itemType != ItemType.ExplosiveTrigger
                && itemList[i].itemType != ItemType.Cash
                && itemList[i].itemType != ItemType.EMP
                && !itemList[i].activeItem)
            {
                return true;
            }
        }
        return false;
    }

    private IEnumerator RespawnItem(Item item)
    {
        // The item is marked active at once so later respawns cannot pick it during the delay. It
        // is only shown if the Game scene is still loaded.
        item.activeItem = true;

        yield return new WaitForSeconds(Random.value * 4.0f + 1.0f);

        if (Application.loadedLevelName == "Game")
        {
            item.gameObject.SetActiveRecursively(true);
        }
    }
}
