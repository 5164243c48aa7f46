using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// Body of /tower/equipRelics: the relic slots of every tower class of the current side.
/// </summary>
[Serializable]
public class TowerEquipRelicsRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool towerRelics;
	}

	public Isset __isset;

	/// <summary>
	/// Each key is a TowerClass sent on the wire as its i32 value.
	/// </summary>
	public Dictionary<TowerClass, RelicEquipSlot[]> towerRelics;

	public TowerEquipRelicsRequest()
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
				if (tField.Type == TType.Map)
				{
					TMap _map1 = iprot.ReadMapBegin();
					this.towerRelics = new Dictionary<TowerClass, RelicEquipSlot[]>(_map1.Count);
					for (int _i2 = 0; _i2 < _map1.Count; _i2++)
					{
						TowerClass _key3;
						RelicEquipSlot[] _val4;
						// The enum is cast without a range check, so an unknown number is kept as
						// that TowerClass value.
						_key3 = (TowerClass)iprot.ReadI32();
						TList _list5 = iprot.ReadListBegin();
						_val4 = new RelicEquipSlot[_list5.Count];
						for (int _i6 = 0; _i6 < _list5.Count; _i6++)
						{
							_val4[_i6] = new RelicEquipSlot();
							_val4[_i6].Read(iprot);
						}
						iprot.ReadListEnd();
						// If the same key appears twice, the indexer keeps the last list.
						this.towerRelics[_key3] = _val4;
					}
					iprot.ReadMapEnd();
					this.__isset.towerRelics = true;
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
		TStruct struc = new TStruct("TowerEquipRelicsRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null map is left out entirely. The reader then keeps towerRelics null and its flag
		// false. An empty map is still written.
		if (this.towerRelics != null)
		{
			tField.Name = "towerRelics";
			tField.Type = TType.Map;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteMapBegin(new TMap(TType.I32, TType.List, this.towerRelics.Count));
			foreach (KeyValuePair<TowerClass, RelicEquipSlot[]> _pair8 in this.towerRelics)
			{
				oprot.WriteI32((int)_pair8.Key);
				// Every array in the map, and every slot in it, must be non-null. Otherwise this
				// line or the Write call below dereferences null.
				oprot.WriteListBegin(new TList(TType.Struct, _pair8.Value.Length));
				foreach (RelicEquipSlot _elem9 in _pair8.Value)
				{
					_elem9.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
