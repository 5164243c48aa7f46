using System;
using Thrift.Protocol;

/// <summary>
/// Upgrades (evolves) a hero.
/// </summary>
[Serializable]
public class BankUpgradeHeroRequest : TAbstractBase, TBase
{
	/// <summary>
	/// heroId is written only when set through its setter and non-null. An unset request sends just
	/// the stop marker.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool heroId;
	}

	private string _heroId;

	public BankUpgradeHeroRequest.Isset __isset;

	public string heroId
	{
		get
		{
			return this._heroId;
		}
		set
		{
			this.__isset.heroId = true;
			this._heroId = value;
		}
	}

	public BankUpgradeHeroRequest()
	{
	}

	/// <summary>
	/// Other ids and mismatched types are skipped. heroId keeps its previous value when absent.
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
					this.heroId = iprot.ReadString();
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
		TStruct struc = new TStruct("BankUpgradeHeroRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.heroId != null && this.__isset.heroId)
		{
			tField.Name = "heroId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.heroId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
