using System;
using Thrift.Protocol;

/// <summary>
/// Server reply to the request for an ASC gift code. It may carry the updated user profile, which
/// SWServer applies.
/// </summary>
[Serializable]
public class GiftCodeForASCResponse : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool user;
	}

	private UserProfile _user;

	public GiftCodeForASCResponse.Isset __isset;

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

	public GiftCodeForASCResponse()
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
				// A fresh UserProfile replaces any earlier one, and the flag is set before its own
				// Read runs. A failure inside that Read leaves a partly filled profile in user.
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
		TStruct struc = new TStruct("GiftCodeForASCResponse");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Sent only when a profile is present and set. The nested struct writes its own fields and
		// its own Stop marker.
		if (this.user != null && this.__isset.user)
		{
			tField.Name = "user";
			tField.Type = TType.Struct;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			this.user.Write(oprot);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
