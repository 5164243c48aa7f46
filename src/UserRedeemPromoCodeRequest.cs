/*
 * Carries one optional promo code string as Thrift field ID 1, read and written by Read and Write.
 */
using System;
using Thrift.Protocol;

[Serializable]
public class UserRedeemPromoCodeRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool promoCode;
	}

	private string _promoCode;

	/// <summary>
	/// Set by the promoCode setter, including when Read fills it.
	/// </summary>
	public UserRedeemPromoCodeRequest.Isset __isset;

	public string promoCode
	{
		get
		{
			return this._promoCode;
		}
		set
		{
			this.__isset.promoCode = true;
			this._promoCode = value;
		}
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
			short iD = tField.ID;
			// Any other field ID, or ID 1 with a non-string type, is skipped and leaves promoCode
			// untouched.
			if (iD != 1)
			{
				TProtocolUtil.Skip(iprot, tField.Type);
			}
			else if (tField.Type == TType.String)
			{
				this.promoCode = iprot.ReadString();
			}
			else
			{
				TProtocolUtil.Skip(iprot, tField.Type);
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("UserRedeemPromoCodeRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Written only when flagged and non-null; otherwise the struct holds just the stop marker.
		if (this.promoCode != null && this.__isset.promoCode)
		{
			tField.Name = "promoCode";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.promoCode);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
