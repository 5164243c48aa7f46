using System;
using Thrift.Protocol;

/// <summary>
/// Body of /social/getPlayingFacebookFriends: the Facebook token and why the friends are listed.
/// </summary>
[Serializable]
public class SocialGetPlayingFacebookFriendsRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool accessToken;
	}

	public Isset __isset;

	public string accessToken;

	/// <summary>
	/// There is no isset flag. The field is always sent, so an unassigned value goes out as the
	/// enum's zero value.
	/// </summary>
	public SocialRequestAction socialAction;

	public SocialGetPlayingFacebookFriendsRequest()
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
			case 2:
				if (tField.Type == TType.I32)
				{
					// The number is cast without a range check, so a value the enum does not name
					// is kept as it is.
					this.socialAction = (SocialRequestAction)iprot.ReadI32();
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
		TStruct struc = new TStruct("SocialGetPlayingFacebookFriendsRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null token is left out, while socialAction below is always written.
		if (this.accessToken != null)
		{
			tField.Name = "accessToken";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.accessToken);
			oprot.WriteFieldEnd();
		}
		tField.Name = "socialAction";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.socialAction);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
