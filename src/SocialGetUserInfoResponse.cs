using System;
using Thrift.Protocol;

/// <summary>
/// Another player's deck and rank points.
/// </summary>
[Serializable]
public class SocialGetUserInfoResponse : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool payload;
	}

	private SocialGetUserInfoPayload _payload;

	public Isset __isset;

	/// <summary>
	/// Assigning through the setter marks payload present. Write needs that flag and a non-null
	/// value.
	/// </summary>
	public SocialGetUserInfoPayload payload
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

	public SocialGetUserInfoResponse()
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
					// The property setter raises the flag before the nested struct is read, so the
					// flag is set even if that read throws.
					this.payload = new SocialGetUserInfoPayload();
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
		TStruct struc = new TStruct("SocialGetUserInfoResponse");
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
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
