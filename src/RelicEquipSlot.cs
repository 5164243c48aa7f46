using System;
using Thrift.Protocol;

/// <summary>
/// A relic instance placed in one slot of a hero or tower class.
/// </summary>
[Serializable]
public class RelicEquipSlot : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool relicId;
	}

	public Isset __isset;

	public string relicId;

	public int position;

	/// <summary>
	/// Definition of the equipped relic, filled in by the client; not sent.
	/// </summary>
	public RelicDM relicDM;

	public RelicEquipSlot()
	{
	}

	/// <summary>
	/// Read never touches relicDM, so a slot read again keeps its old definition even when relicId
	/// changes.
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
					this.relicId = iprot.ReadString();
					// A wrongly typed field 1 is skipped, leaving relicId and its flag unchanged.
					this.__isset.relicId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.position = iprot.ReadI32();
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
		TStruct struc = new TStruct("RelicEquipSlot");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.relicId != null)
		{
			tField.Name = "relicId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.relicId);
			oprot.WriteFieldEnd();
		}
		// position is always written, so 0 goes out as a real position, not as absent.
		tField.Name = "position";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.position);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
