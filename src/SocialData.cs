using UnityEngine;

/// <summary>
/// The player's social account as the sign-in service reports it (ids, Facebook token and what
/// Facebook allows), with what the game learns about the player there.
/// </summary>
public class SocialData
{
	public string userId;
	public string facebookId;
	public string facebookAccessToken;
	public bool hasFacebookFriendsAccess;
	public Texture userPicture;
	public string gender;
	public string ageRange;
}
