using System;
using Thrift.Protocol;

/// <summary>
/// Server reply on starting an event challenge: the id of the special wave to play, if any. Like
/// every reply, it may carry the updated user profile, which SWServer applies.
/// </summary>
[Serializable]
public class EventChallengeBeginResponse : TAbstractBase, TBase
{
	/// <summary>
	/// Setters raise these flags. Write sends an optional field only when its flag is set and its
	/// value is non-null, so assigning null omits the field.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool payload;

		public bool user;
	}

	private string _payload;
	private UserProfile _user;

	public EventChallengeBeginResponse.Isset __isset;

	public string payload
	{
		get
		{
			return this._payload;
		}
		set
		{
			this.__isset.payload = true;
			this._payload = value;
		}
	}

	public UserProfile user
	{
		get
		{
			return this._user;
		}
		set
		{
			this.__isset.user = true;
			this._user = value;
		}
	}

	public EventChallengeBeginResponse()
	{
	}

	/// <summary>
	/// Fields are matched by ID in whatever order they arrive. An unknown ID, or a known ID with an
	/// unexpected type, is skipped so the rest still parses.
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
					this.payload = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Struct)
				{
					// Each user field read builds a fresh UserProfile and replaces any earlier
					// one.
					this.user = new UserProfile();
					this.user.Read(iprot);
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
		TStruct struc = new TStruct("EventChallengeBeginResponse");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.payload != null && this.__isset.payload)
		{
			tField.Name = "payload";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.payload);
			oprot.WriteFieldEnd();
		}
		if (this.user != null && this.__isset.user)
		{
			tField.Name = "user";
			tField.Type = TType.Struct;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			this.user.Write(oprot);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
