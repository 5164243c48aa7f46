using System;
using Thrift.Protocol;

/// <summary>
/// Sets the relics in a hero's slots.
/// </summary>
[Serializable]
public class HeroEquipRelicsRequest : TAbstractBase, TBase
{
	/// <summary>
	/// A flag turns true on assignment. Write sends a field only when its flag is true and its
	/// value is non-null.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool heroId;

		public bool relicSlots;
	}

	private string _heroId;
	private RelicEquipSlot[] _relicSlots;

	public HeroEquipRelicsRequest.Isset __isset;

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

	public RelicEquipSlot[] relicSlots
	{
		get
		{
			return this._relicSlots;
		}
		set
		{
			this.__isset.relicSlots = true;
			this._relicSlots = value;
		}
	}

	public HeroEquipRelicsRequest()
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
			// Unknown ids and mismatched types are skipped, and heroId and relicSlots then keep
			// their earlier values.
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
				if (tField.Type == TType.List)
				{
					RelicEquipSlot[] _relicSlots1;
					TList _list2 = iprot.ReadListBegin();
					// The array is sized from the wire count, and each slot reads its own nested
					// struct in order. relicSlots is replaced only once the list closes.
					_relicSlots1 = new RelicEquipSlot[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						RelicEquipSlot _elem4;
						_elem4 = new RelicEquipSlot();
						_elem4.Read(iprot);
						_relicSlots1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					this.relicSlots = _relicSlots1;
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
		TStruct struc = new TStruct("HeroEquipRelicsRequest");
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
		if (this.relicSlots != null && this.__isset.relicSlots)
		{
			tField.Name = "relicSlots";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			// The list header holds the array length, so every entry must be a non-null slot that
			// can write itself.
			oprot.WriteListBegin(new TList(TType.Struct, this.relicSlots.Length));
			foreach (RelicEquipSlot _iter5 in this.relicSlots)
			{
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
