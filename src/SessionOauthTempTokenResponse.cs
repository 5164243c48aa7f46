using System;
using Thrift.Protocol;

/// <summary>
/// Answer to /session/oauthTempToken: the temporary sign-in token.
/// </summary>
[Serializable]
public class SessionOauthTempTokenResponse : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool payload;
	}

	private string _payload;

	public Isset __isset;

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

	public SessionOauthTempTokenResponse()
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
					// Assigning through the property raises __isset.payload, which Write needs
					// together with a non-null value.
					this.payload = iprot.ReadString();
				}
				else
				{
					// With the wrong type, payload stays null and its flag stays false, so Write
					// sends nothing back.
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
		TStruct struc = new TStruct("SessionOauthTempTokenResponse");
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
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
