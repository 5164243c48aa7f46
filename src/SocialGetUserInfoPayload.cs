using System;
using Thrift.Protocol;

/// <summary>
/// Another player's deck and rank points.
/// </summary>
[Serializable]
public class SocialGetUserInfoPayload : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool currentDeck;
	}

	public Isset __isset;

	public HeroInstance[] currentDeck;

	/// <summary>
	/// There is no isset flag: an absent rankPoints reads as 0 and is always written.
	/// </summary>
	public int rankPoints;

	public SocialGetUserInfoPayload()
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
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// One HeroInstance is created and read per entry, in wire order, so the deck
					// order is kept.
					this.currentDeck = new HeroInstance[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.currentDeck[_i2] = new HeroInstance();
						this.currentDeck[_i2].Read(iprot);
					}
					iprot.ReadListEnd();
					// The flag is raised only after the whole list is read. If an element read
					// throws, currentDeck is already assigned while the flag stays false.
					this.__isset.currentDeck = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.rankPoints = iprot.ReadI32();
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
		TStruct struc = new TStruct("SocialGetUserInfoPayload");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.currentDeck != null)
		{
			tField.Name = "currentDeck";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.currentDeck.Length));
			foreach (HeroInstance _elem4 in this.currentDeck)
			{
				// Elements are written without a null check, so each slot must be filled.
				_elem4.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		tField.Name = "rankPoints";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.rankPoints);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
