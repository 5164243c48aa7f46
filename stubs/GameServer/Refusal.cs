// Stand-in for the game server's error answers: a request it refuses, with the Error the client reads.
using System;

namespace GameServer
{
	/// <summary>
	/// Thrown by a request's handler to refuse it; the client gets the Error (header success false)
	/// and the profile is left as it was.
	/// </summary>
	public class Refusal : Exception
	{
		public readonly Error error;

		public Refusal(ErrorCode code, string message) : this(code, message, null)
		{
		}

		public Refusal(ErrorCode code, string message, string extraData) : base(message)
		{
			error = extraData == null ? new Error(code, message) : new Error(code, message, extraData);
		}
	}
}
