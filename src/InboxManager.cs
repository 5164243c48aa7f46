using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps the player's inbox: fetches it from the server when online and then every few minutes
/// (or at once with ForceUpdate), and tells listeners each time it arrives.
/// </summary>
public class InboxManager : Singleton<InboxManager>
{
	private const float REFRESH_SECONDS = 300f;

	/// <summary>The inbox last fetched (null before the first answer).</summary>
	public Inbox inbox;

	public event Action<Inbox> OnInboxUpdated;

	private IEnumerator Start()
	{
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
		while (true)
		{
			ForceUpdate(null);
			yield return new WaitForSeconds(REFRESH_SECONDS);
		}
	}

	/// <summary>
	/// Fetches the whole inbox now; cb (if any) gets it when it arrives.
	/// </summary>
	public void ForceUpdate(Action<Inbox> cb)
	{
		Singleton<SessionManager>.instance.GetInbox(0, response =>
		{
			inbox = response.payload;
			if (cb != null)
			{
				cb(inbox);
			}
			if (OnInboxUpdated != null)
			{
				OnInboxUpdated(inbox);
			}
		});
	}
}
