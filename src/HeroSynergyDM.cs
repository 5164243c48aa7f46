using System;
using Thrift.Protocol;

/// <summary>
/// A hero synergy: the stat bonus a hero gets while its partner hero is in the same deck.
/// </summary>
[Serializable]
public class HeroSynergyDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool heroId;

		public bool partnerHeroId;
	}

	private string _heroId;
	private string _partnerHeroId;

	public HeroSynergyDM.Isset __isset;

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

	public string partnerHeroId
	{
		get
		{
			return this._partnerHeroId;
		}
		set
		{
			this.__isset.partnerHeroId = true;
			this._partnerHeroId = value;
		}
	}

	/// <summary>
	/// synergyType and amountType have no flags. A missing one stays at the enum's 0 value and is
	/// still written.
	/// </summary>
	public SynergyType synergyType;

	public AmountType amountType;

	/// <summary>
	/// Stored as float but carried on the wire as Double, so precision is lost on read. For
	/// example, 0.1 arrives as 0.1f and is written back as about 0.10000000149.
	/// </summary>
	public float value;

	public HeroSynergyDM()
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
					this.heroId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.partnerHeroId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.synergyType = (SynergyType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.amountType = (AmountType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Double)
				{
					// Narrowing happens here, and a value beyond float range becomes infinity.
					this.value = (float)iprot.ReadDouble();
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
		TStruct struc = new TStruct("HeroSynergyDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Both hero ids need an assignment and a non-null value. The two enums and value follow
		// unconditionally.
		if (this.heroId != null && this.__isset.heroId)
		{
			tField.Name = "heroId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.heroId);
			oprot.WriteFieldEnd();
		}
		if (this.partnerHeroId != null && this.__isset.partnerHeroId)
		{
			tField.Name = "partnerHeroId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.partnerHeroId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "synergyType";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.synergyType);
		oprot.WriteFieldEnd();
		tField.Name = "amountType";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.amountType);
		oprot.WriteFieldEnd();
		tField.Name = "value";
		tField.Type = TType.Double;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.value);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
