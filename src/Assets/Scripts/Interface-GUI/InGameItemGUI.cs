/*
 * Shows the icon of the current power-up item through the GUIScreen show and hide tweens. Show
 * toggles: on a visible screen it hides, and OnCompleteHide then shows again while an item is
 * still pending. Switching items therefore plays a hide, then a show with the new texture.
 */
using UnityEngine;
using System.Collections;

public class InGameItemGUI : GUIScreen
{
    public float ITEM_VISIBLE_TIME_IN_SECONDS;

    public Texture[] itemTextures;
    public TweenGUI itemTweenGUI;

    private ItemType itemToShow;
    public static InGameItemGUI instance;

    public override void Awake()
    {
        instance = this;
        // Set before the first Hide so OnCompleteHide finds no pending item.
        itemToShow = ItemType.None;
        base.Awake();
        Hide();
    }

    public void ShowItem(ItemType itemType)
    {
        this.itemToShow = itemType;
        Show();
    }

    public void HideItem(ItemType itemType)
    {
        // Only the item currently shown can hide it; clearing itemToShow afterwards keeps a later
        // OnCompleteHide from showing it again.
        if (itemType == itemToShow)
        {
            Hide();
            itemToShow = ItemType.None;
        }
    }

    public override void Show()
    {
        if (gameObject.active) //Se estiver visivel, esconda
        {
            Hide();
        }
        else //se não estiver visivel mostra o item se for diferente de none
        {
            if (itemToShow != ItemType.None)
            {
                SetItemTexture(itemToShow);
                base.Show();
            }
        }
    }

    public override void OnCompleteHide()
    {
        base.OnCompleteHide();

        if (itemToShow != ItemType.None)
        {
            Show();
        }
    }

    private void DoWhenShowItem()
    {
        StartCoroutine(HideAfterDelay());
    }

    /// <summary>
    /// Waits the configured seconds and hides only if the item's object is still active.
    /// </summary>
    private IEnumerator HideAfterDelay()
    {
        yield return new WaitForSeconds(ITEM_VISIBLE_TIME_IN_SECONDS);

        if (itemTweenGUI.gameObject.active)
        {
            Hide();
        }
    }

    private void SetItemTexture(ItemType itemType)
    {
        Texture displayItemTexture = null;

        // Maps the four item types to textures 0 to 3; any other type leaves the current texture
        // unchanged.
        switch (itemType)
        {
            case ItemType.DoubleDamage:
                displayItemTexture = itemTextures[0]; 
                break;
            case ItemType.EMP:
                displayItemTexture = itemTextures[1];
                break;
            case ItemType.InfiniteNitro:
                displayItemTexture = itemTextures[2];
                break;
            case ItemType.Shield:
                displayItemTexture = itemTextures[3];
                break;
        }

        if (displayItemTexture != null)
        {
            itemTweenGUI.gameObject.guiTexture.texture = displayItemTexture;
        }
    }

}
