using System;
using Thrift.Protocol;

/// <summary>
/// Buys an item pack.
/// </summary>
[Serializable]
public class BankBuyItemRequest : TAbstractBase, TBase
{
	/// <summary>
	/// itemPackId is sent only when set through its setter and non-null. Otherwise the request
	/// carries only the stop marker.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool itemPackId;
	}

	private string _itemPackId;

	public BankBuyItemRequest.Isset __isset;

	public string itemPackId
	{
		get
		{
			return this._itemPackId;
		}
		set
		{
			this.__isset.itemPackId = true;
			this._itemPackId = value;
		}
	}

	public BankBuyItemRequest()
	{
	}

	/// <summary>
	/// Fields with another id or type are skipped. itemPackId keeps its previous value when absent.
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
					this.itemPackId = iprot.ReadString();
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
		TStruct struc = new TStruct("BankBuyItemRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.itemPackId != null && this.__isset.itemPackId)
		{
			tField.Name = "itemPackId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.itemPackId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
