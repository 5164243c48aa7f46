using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// The player's tower class on one side (profile): which class it is and the relics in its slots.
/// </summary>
[Serializable]
public class TowerClassInfo : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool relics;
	}

	public Isset __isset;

	public TowerClass id;

	public RelicEquipSlot[] relics;

	/// <summary>
	/// Attack of each tower of this class at the side's tower level, by tower id; computed by the
	/// client (UserProfile.CacheTowerStats), not sent.
	/// </summary>
	public Dictionary<string, int> attacks;

	/// <summary>
	/// HP of the units each tower of this class spawns, by tower id; computed like attacks.
	/// </summary>
	public Dictionary<string, int> spawnHp;

	public TowerClassInfo()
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
					this.id = (TowerClass)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					this.relics = new RelicEquipSlot[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.relics[_i2] = new RelicEquipSlot();
						this.relics[_i2].Read(iprot);
					}
					iprot.ReadListEnd();
					this.__isset.relics = true;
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
		TStruct struc = new TStruct("TowerClassInfo");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "id";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.id);
		oprot.WriteFieldEnd();
		if (this.relics != null)
		{
			tField.Name = "relics";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.relics.Length));
			foreach (RelicEquipSlot _elem4 in this.relics)
			{
				_elem4.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
