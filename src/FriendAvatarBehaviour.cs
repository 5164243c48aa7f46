using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendAvatarBehaviour : MonoBehaviour
{

    public UITexture friendPict;
    public UILabel friendNameLabel;

    public string friendName;

    private void SetFriendName(string name)
    {
        friendName = name;
        if (friendNameLabel == null)
        {
            return;
        }

        friendNameLabel.text = friendName;
    }

    /// <summary>
    /// The name is set even without a picture texture; with one, the avatar applies only when the
    /// download produced a texture.
    /// </summary>
    public IEnumerator SetFriendAvatar(string friendId, string friendName, string pictureUrl)
    {
        SetFriendName(friendName);
        if (friendPict == null)
        {
            yield break;
        }

        yield return StartCoroutine(LeaderBoards.UserAvatarsManager.DownloadUserAvatar(friendId, null, pictureUrl));
        Texture avatar = LeaderBoards.UserAvatarsManager.GetUserPicture(friendId, null);
        if (avatar != null)
        {
            friendPict.mainTexture = avatar;
        }
    }
}
