using System;
using Thrift.Protocol;

/// <summary>
/// A set of rewards granted together (by a mission, an achievement, a store offer, an event...).
/// </summary>
[Serializable]
public class RewardSetDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool rewardItems;
	}

	public Isset __isset;

	public RewardItem[] rewardItems;

	public RewardSetDM()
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
					// Sized from the stream count before reading. A count of 0 gives an empty
					// array and still sets __isset.rewardItems.
					this.rewardItems = new RewardItem[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.rewardItems[_i2] = new RewardItem();
						// Items are read in stream order, so the array keeps the order the sender
						// wrote.
						this.rewardItems[_i2].Read(iprot);
					}
					iprot.ReadListEnd();
					this.__isset.rewardItems = true;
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
		TStruct struc = new TStruct("RewardSetDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null array leaves out field 1, while an empty one is sent as a list of 0. Every item
		// must be non-null, or its Write throws.
		if (this.rewardItems != null)
		{
			tField.Name = "rewardItems";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.rewardItems.Length));
			foreach (RewardItem _elem4 in this.rewardItems)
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
