using System;
using Thrift.Protocol;

/// <summary>
/// Asks for the arena scores of the player's friends (found with the social access token).
/// </summary>
[Serializable]
public class ArenaGetFriendsRankingRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool eventId;

		public bool accessToken;
	}

	private string _eventId;
	/// <summary>
	/// The token is sent only when non-null. Assigning null keeps it off the wire even though its
	/// flag stays true.
	/// </summary>
	private string _accessToken;

	public ArenaGetFriendsRankingRequest.Isset __isset;

	public string eventId
	{
		get
		{
			return this._eventId;
		}
		set
		{
			this.__isset.eventId = true;
			this._eventId = value;
		}
	}

	public string accessToken
	{
		get
		{
			return this._accessToken;
		}
		set
		{
			this.__isset.accessToken = true;
			this._accessToken = value;
		}
	}

	public ArenaGetFriendsRankingRequest()
	{
	}

	/// <summary>
	/// Either string keeps its current value when missing or sent with a non-string type, so a
	/// reused request can keep a stale token.
	/// </summary>
	public void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			TField tField = iprot.ReadFieldBegin();
			if (tField.Type == TType.Stop)
			{
				break;
			}
			switch (tField.ID)
			{
			case 1:
				if (tField.Type == TType.String)
				{
					this.eventId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.accessToken = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			default:
				TProtocolUtil.Skip(iprot, tField.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("ArenaGetFriendsRankingRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// eventId and accessToken are checked separately, so either one can go out without the
		// other.
		if (this.eventId != null && this.__isset.eventId)
		{
			tField.Name = "eventId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.eventId);
			oprot.WriteFieldEnd();
		}
		if (this.accessToken != null && this.__isset.accessToken)
		{
			tField.Name = "accessToken";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.accessToken);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
