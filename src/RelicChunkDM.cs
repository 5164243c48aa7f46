using System;
using Thrift.Protocol;

/// <summary>
/// One modifier of a relic: the stat it changes and by how much.
/// </summary>
[Serializable]
public class RelicChunkDM : TAbstractBase, TBase
{
	public RelicModifierType relicModifierType;

	public AmountType amountType;

	/// <summary>
	/// This is carried as a double and narrowed to float. For example, 0.1 reads back as 0.1f and
	/// is sent on as 0.100000001490116.
	/// </summary>
	public float value;

	public RelicChunkDM()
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
				if (tField.Type == TType.I32)
				{
					// The int is cast without a range check, so a number with no named member is
					// kept as it is.
					this.relicModifierType = (RelicModifierType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					// Same unchecked cast as relicModifierType.
					this.amountType = (AmountType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.Double)
				{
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

	/// <summary>
	/// All three fields are always written, since none of them can be null.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("RelicChunkDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "relicModifierType";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.relicModifierType);
		oprot.WriteFieldEnd();
		tField.Name = "amountType";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.amountType);
		oprot.WriteFieldEnd();
		tField.Name = "value";
		tField.Type = TType.Double;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.value);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
