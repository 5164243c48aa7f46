using System;
using Thrift.Protocol;

/// <summary>
/// Body of /session/login: the platform sign-in verifier and the Facebook token (empty without Facebook).
/// </summary>
[Serializable]
public class SessionLoginRequest : TAbstractBase, TBase
{
	/// <summary>
	/// Fields are public and set directly, so __isset is raised only by Read; assigning a field by
	/// hand leaves its flag false.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool mobageTokenVerifier;

		public bool facebookAccessToken;
	}

	public Isset __isset;

	public string mobageTokenVerifier;

	public string facebookAccessToken;

	public SessionLoginRequest()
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
					this.mobageTokenVerifier = iprot.ReadString();
					this.__isset.mobageTokenVerifier = true;
				}
				else
				{
					// A field with a known id but another wire type is skipped, so the member
					// keeps its previous value.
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
		TStruct struc = new TStruct("SessionLoginRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Null alone decides whether a field is sent; __isset is not consulted, so a field
		// assigned in code is still written.
		if (this.mobageTokenVerifier != null)
		{
			tField.Name = "mobageTokenVerifier";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.mobageTokenVerifier);
			oprot.WriteFieldEnd();
		}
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
