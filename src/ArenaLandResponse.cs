using System;
using Thrift.Protocol;

/// <summary>
/// Server reply on entering the arena event: the player's arena event data. Like every reply, it
/// may carry the updated user profile, which SWServer applies.
/// </summary>
[Serializable]
public class ArenaLandResponse : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool payload;

		public bool user;
	}

	private ArenaEventBasicData _payload;
	private UserProfile _user;

	public ArenaLandResponse.Isset __isset;

	public ArenaEventBasicData payload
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

	public ArenaLandResponse()
	{
	}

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
				if (tField.Type == TType.Struct)
				{
					// A fresh instance is made each time, so a repeated field id replaces an
					// earlier payload rather than merging into it.
					this.payload = new ArenaEventBasicData();
					this.payload.Read(iprot);
				}
				else
				{
					// A field 1 with a non-struct type is skipped and leaves payload unset; it is
					// not an error.
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Struct)
				{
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
		TStruct struc = new TStruct("ArenaLandResponse");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.payload != null && this.__isset.payload)
		{
			tField.Name = "payload";
			tField.Type = TType.Struct;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			this.payload.Write(oprot);
			oprot.WriteFieldEnd();
		}
		// The profile is optional. A reply without one writes only the payload, and after Read the
		// user stays null.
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
