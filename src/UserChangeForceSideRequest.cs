using System;
using Thrift.Protocol;

/// <summary>
/// Body of /user/changeForceSide: the new side, and the Facebook token to list friends (null without
/// Facebook).
/// </summary>
[Serializable]
public class UserChangeForceSideRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool facebookAccessToken;
	}

	public Isset __isset;

	/// <summary>
	/// The forceSide field has no isset flag and is always written. Left unassigned, it is the
	/// enum's zero value.
	/// </summary>
	public ForceSide forceSide;

	public string facebookAccessToken;

	public UserChangeForceSideRequest()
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
				if (tField.Type == TType.I32)
				{
					// The cast does not check the range. An unnamed number is kept as a ForceSide
					// value.
					this.forceSide = (ForceSide)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.facebookAccessToken = iprot.ReadString();
					this.__isset.facebookAccessToken = true;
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
		TStruct struc = new TStruct("UserChangeForceSideRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "forceSide";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.forceSide);
		oprot.WriteFieldEnd();
		// A null token leaves field 2 out, which is how a request without Facebook is sent.
		if (this.facebookAccessToken != null)
		{
			tField.Name = "facebookAccessToken";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.facebookAccessToken);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
