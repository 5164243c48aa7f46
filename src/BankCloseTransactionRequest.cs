using System;
using Thrift.Protocol;

/// <summary>
/// Closes a store transaction.
/// </summary>
[Serializable]
public class BankCloseTransactionRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool transactionId;
	}

	/// <summary>
	/// transactionId is written only when set through its setter and non-null. An unset request
	/// sends only the stop marker.
	/// </summary>
	private string _transactionId;

	public BankCloseTransactionRequest.Isset __isset;

	public string transactionId
	{
		get
		{
			return this._transactionId;
		}
		set
		{
			this.__isset.transactionId = true;
			this._transactionId = value;
		}
	}

	public BankCloseTransactionRequest()
	{
	}

	/// <summary>
	/// Other ids and mismatched types are skipped. transactionId keeps its previous value if
	/// absent.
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
					this.transactionId = iprot.ReadString();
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
		TStruct struc = new TStruct("BankCloseTransactionRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.transactionId != null && this.__isset.transactionId)
		{
			tField.Name = "transactionId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.transactionId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
