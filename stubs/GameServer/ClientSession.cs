// Stand-in for the game server's sessions: one client connection, from its temporary token to its sign-in.
namespace GameServer
{
	/// <summary>
	/// A client's session: its cookie value, the temporary token the sign-in service authorizes,
	/// whether the login request signed it in, and the mission begun and not yet completed.
	/// </summary>
	public class ClientSession
	{
		public string id;
		public string token;
		public bool signedIn;
		public MissionBeginRequest mission;
	}
}
