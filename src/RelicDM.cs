using System;
using Thrift.Protocol;

/// <summary>
/// A relic definition: what it can be equipped on, its rarity, the level it needs and its modifiers.
/// </summary>
[Serializable]
public class RelicDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool relicChunks;
	}

	/// <summary>
	/// There are no flags for relicType, relicRarity or levelRequirement. Those are value types and
	/// are written every time.
	/// </summary>
	public Isset __isset;

	public string id;

	public RelicType relicType;

	public RelicRarity relicRarity;

	public int levelRequirement;

	public RelicChunkDM[] relicChunks;

	public RelicDM()
	{
	}

	/// <summary>
	/// Localized name, read with the key id + "_name".
	/// </summary>
	public string name
	{
		// With a null id the key becomes just "_name".
		get { return Singleton<AppLocalization>.instance.Get(this.id + "_name"); }
	}

	/// <summary>
	/// Localized description, read with the key id + "_description".
	/// </summary>
	public string description
	{
		get { return Singleton<AppLocalization>.instance.Get(this.id + "_description"); }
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
					this.id = iprot.ReadString();
					this.__isset.id = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					// Cast without a range check, so unknown numbers survive a read and are
					// written back unchanged.
					this.relicType = (RelicType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.relicRarity = (RelicRarity)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.levelRequirement = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// The array is sized from the count in the stream before any element is read.
					// A count of 0 gives an empty array, not null, and still sets the flag.
					this.relicChunks = new RelicChunkDM[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.relicChunks[_i2] = new RelicChunkDM();
						// Elements share the stream and must be read in order, all before
						// ReadListEnd.
						this.relicChunks[_i2].Read(iprot);
					}
					iprot.ReadListEnd();
					this.__isset.relicChunks = true;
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
		TStruct struc = new TStruct("RelicDM");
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
		tField.Name = "relicType";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.relicType);
		oprot.WriteFieldEnd();
		tField.Name = "relicRarity";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.relicRarity);
		oprot.WriteFieldEnd();
		tField.Name = "levelRequirement";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.levelRequirement);
		oprot.WriteFieldEnd();
		// A null array leaves out field 5, while an empty one is sent as a list of 0. Every
		// element must be non-null, or its Write throws.
		if (this.relicChunks != null)
		{
			tField.Name = "relicChunks";
			tField.Type = TType.List;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.relicChunks.Length));
			foreach (RelicChunkDM _elem4 in this.relicChunks)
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
