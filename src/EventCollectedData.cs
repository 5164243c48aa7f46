using System;
using Thrift.Protocol;

/// <summary>
/// What the player collected on a past event day: whether the league changed, the league now and
/// the rewards.
/// </summary>
[Serializable]
public class EventCollectedData : TAbstractBase, TBase
{
	/// <summary>
	/// change and bracket are plain fields that are always sent; only rewards can be omitted.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool rewards;
	}

	private RewardItem[] _rewards;

	public EventCollectedData.Isset __isset;

	public bool change;

	public Bracket bracket;

	public RewardItem[] rewards
	{
		get
		{
			return this._rewards;
		}
		set
		{
			this.__isset.rewards = true;
			this._rewards = value;
		}
	}

	public EventCollectedData()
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
				if (tField.Type == TType.Bool)
				{
					this.change = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					// The cast is unchecked; a number outside Bracket's members is kept as it
					// stands.
					this.bracket = (Bracket)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.List)
				{
					RewardItem[] _rewards1;
					TList _list2 = iprot.ReadListBegin();
					// The array is sized from the count on the wire before the elements are read.
					_rewards1 = new RewardItem[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						RewardItem _elem4;
						_elem4 = new RewardItem();
						_elem4.Read(iprot);
						_rewards1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					this.rewards = _rewards1;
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
		TStruct struc = new TStruct("EventCollectedData");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "change";
		tField.Type = TType.Bool;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		// Always written; false when never assigned.
		oprot.WriteBool(this.change);
		oprot.WriteFieldEnd();
		tField.Name = "bracket";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.bracket);
		oprot.WriteFieldEnd();
		if (this.rewards != null && this.__isset.rewards)
		{
			tField.Name = "rewards";
			tField.Type = TType.List;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.rewards.Length));
			foreach (RewardItem _iter5 in this.rewards)
			{
				// Each reward must be non-null, or this throws after the list header has been
				// written.
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
