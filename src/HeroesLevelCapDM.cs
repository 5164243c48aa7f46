using System;
using Thrift.Protocol;

/// <summary>
/// Level caps of a hero: its quality, the highest cap it can reach and, per upgrade level from 1,
/// its cap and skill.
/// </summary>
[Serializable]
public class HeroesLevelCapDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool data;
	}

	private HeroLevelCapDataDM[] _data;

	public HeroesLevelCapDM.Isset __isset;

	/// <summary>
	/// quality and maxLevel have no flags. Missing ones stay 0 and are always written.
	/// </summary>
	public Quality quality;

	public int maxLevel;

	public HeroLevelCapDataDM[] data
	{
		get
		{
			return this._data;
		}
		set
		{
			this.__isset.data = true;
			this._data = value;
		}
	}

	public HeroesLevelCapDM()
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
					this.quality = (Quality)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.maxLevel = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.List)
				{
					// Elements go into a local array that is assigned only after the whole list is
					// read. If an element read throws, data keeps its earlier value.
					HeroLevelCapDataDM[] _data1;
					TList _list2 = iprot.ReadListBegin();
					// The array is sized from the count on the wire. A count of 0 gives an empty
					// array, which is written back as an empty list.
					_data1 = new HeroLevelCapDataDM[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						HeroLevelCapDataDM _elem4;
						_elem4 = new HeroLevelCapDataDM();
						_elem4.Read(iprot);
						_data1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					this.data = _data1;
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
		TStruct struc = new TStruct("HeroesLevelCapDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "quality";
		tField.Type = TType.I32;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.quality);
		oprot.WriteFieldEnd();
		tField.Name = "maxLevel";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.maxLevel);
		oprot.WriteFieldEnd();
		if (this.data != null && this.__isset.data)
		{
			tField.Name = "data";
			tField.Type = TType.List;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			// The list header carries data.Length ahead of the elements, so the header count and
			// the elements written must match.
			oprot.WriteListBegin(new TList(TType.Struct, this.data.Length));
			foreach (HeroLevelCapDataDM _iter5 in this.data)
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
