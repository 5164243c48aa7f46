using System;
using Thrift.Protocol;

/// <summary>
/// A bonus a hero gets while fighting on one world (planet): the stat it changes and by how much.
/// </summary>
[Serializable]
public class PlanetSynergyDM : TAbstractBase, TBase
{
	/// <summary>
	/// Only heroId and worldId have a flag. When the two enums or value are absent, they read as
	/// their zero defaults and cannot be told from a real zero.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool heroId;

		public bool worldId;
	}

	public Isset __isset;

	public string heroId;

	public string worldId;

	public SynergyType synergyType;

	public AmountType amountType;

	public float value;

	public PlanetSynergyDM()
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
					this.__isset.heroId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.worldId = iprot.ReadString();
					this.__isset.worldId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					// The cast does not check the number against SynergyType's members, so an
					// unknown value from the server passes through unchanged.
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
					// value arrives as a double but is kept as a float. Precision beyond float is
					// lost, and Write sends back the widened float rather than the original
					// double.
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
		TStruct struc = new TStruct("PlanetSynergyDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.heroId != null)
		{
			tField.Name = "heroId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.heroId);
			oprot.WriteFieldEnd();
		}
		if (this.worldId != null)
		{
			tField.Name = "worldId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.worldId);
			oprot.WriteFieldEnd();
		}
		// Both enums and value are always written; only the strings can be left out.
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
