using System;
using Thrift.Protocol;

/// <summary>
/// A passive item bought before a mission: the skill it applies, its soft currency cost and its place
/// in the list.
/// </summary>
[Serializable]
public class PassiveItemDM : TAbstractBase, TBase
{
	/// <summary>
	/// Only the two strings have a flag. When cost or storeIndex is absent it reads as 0, which
	/// cannot be told from a real 0.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool skillId;
	}

	public Isset __isset;

	public string id;

	public string skillId;

	public int cost;

	public int storeIndex;

	public PassiveItemDM()
	{
	}

	/// <summary>
	/// The skill of this item, from the current data model.
	/// </summary>
	public SkillDM skillDM
	{
		// Looked up through the current data model on every access; nothing is cached here.
		get { return ClientDataModel.current.skillsDM[this.skillId]; }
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
				// A field with the expected id but another type is skipped, and the member keeps
				// whatever value it had before.
				if (tField.Type == TType.String)
				{
					this.id = iprot.ReadString();
					this.__isset.id = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.skillId = iprot.ReadString();
					this.__isset.skillId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.cost = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.storeIndex = iprot.ReadI32();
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
		TStruct struc = new TStruct("PassiveItemDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.id != null)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		if (this.skillId != null)
		{
			tField.Name = "skillId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.skillId);
			oprot.WriteFieldEnd();
		}
		// cost and storeIndex are always written, even when they were never read or set.
		tField.Name = "cost";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.cost);
		oprot.WriteFieldEnd();
		tField.Name = "storeIndex";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.storeIndex);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
