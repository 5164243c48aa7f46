// Stand-in for the engine's local social user: authentication succeeds at once.
using System;

namespace UnityEngine.SocialPlatforms
{
	internal class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			if (callback != null)
			{
				callback(true);
			}
		}
	}
}
