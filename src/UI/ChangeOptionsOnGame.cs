/*
 * On Start, shows the current avatar's big portrait in Avatar, treating GetCurrentAvatar as
 * 1-based when indexing avatarList.
 */
using UnityEngine;

public class ChangeOptionsOnGame : MonoBehaviour
{
    private int currrentAvatar;

    private void Start()
    {
        Avatar.instance.setPlayer(MoveAvatarTextures2.instance.avatarList[MoveAvatarTextures2.instance.GetCurrentAvatar() - 1].bigAvatar);
    }

    private void Update()
    {
    }
}
