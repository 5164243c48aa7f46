using System;
using Thrift.Protocol;

/// <summary>
/// Answer to /user/getUser: the public profile of a player.
/// </summary>
[Serializable]
public class UserGetUserResponse : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool payload;
	}

	private User _payload;

	public Isset __isset;

	public User payload
	{
		get
		{
			return this._payload;
		}
		// Any assignment, null included, marks payload as set; Read also goes through this setter.
		set
		{
			this.__isset.payload = true;
			this._payload = value;
		}
	}

	public UserGetUserResponse()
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
					this.payload = new User();
					this.payload.Read(iprot);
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
		TStruct struc = new TStruct("UserGetUserResponse");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Both checks are needed: payload set to null keeps the flag true but leaves nothing to
		// write.
		if (this.payload != null && this.__isset.payload)
		{
			tField.Name = "payload";
			tField.Type = TType.Struct;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			this.payload.Write(oprot);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
