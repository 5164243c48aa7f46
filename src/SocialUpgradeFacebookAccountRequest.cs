using System;
using Thrift.Protocol;

/// <summary>
/// Body of /social/upgradeFacebookAccount: the Facebook token of the guest account now linked.
/// </summary>
[Serializable]
public class SocialUpgradeFacebookAccountRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool accessToken;
	}

	public Isset __isset;

	public string accessToken;

	public SocialUpgradeFacebookAccountRequest()
	{
	}

	/// <summary>
	/// An accessToken field of another type, or any unknown id, is skipped. The token then stays
	/// null and its isset flag false.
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
					this.accessToken = iprot.ReadString();
					this.__isset.accessToken = true;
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
		TStruct struc = new TStruct("SocialUpgradeFacebookAccountRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null token is omitted, leaving a struct that holds only the stop marker.
		if (this.accessToken != null)
		{
			tField.Name = "accessToken";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.accessToken);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
