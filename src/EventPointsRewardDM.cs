using System;
using Thrift.Protocol;

/// <summary>
/// Rewards of an event day by the points reached.
/// </summary>
[Serializable]
public class EventPointsRewardDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool rewardLevelPoints;
	}

	private EvenPointsRewardLevels[] _rewardLevelPoints;

	public EventPointsRewardDM.Isset __isset;

	/// <summary>
	/// Setting this, even to null, marks it as set; Write still leaves the field out while it is
	/// null.
	/// </summary>
	public EvenPointsRewardLevels[] rewardLevelPoints
	{
		get
		{
			return this._rewardLevelPoints;
		}
		set
		{
			this.__isset.rewardLevelPoints = true;
			this._rewardLevelPoints = value;
		}
	}

	public EventPointsRewardDM()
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
					EvenPointsRewardLevels[] _rewardLevelPoints1;
					// The array is sized from the count on the wire and filled in wire order; an
					// empty list gives an empty array, not null.
					TList _list2 = iprot.ReadListBegin();
					_rewardLevelPoints1 = new EvenPointsRewardLevels[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						EvenPointsRewardLevels _elem4;
						_elem4 = new EvenPointsRewardLevels();
						_elem4.Read(iprot);
						_rewardLevelPoints1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					// Assigned only after every element has been read, so an element read that
					// throws leaves the earlier value in place.
					this.rewardLevelPoints = _rewardLevelPoints1;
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
		TStruct struc = new TStruct("EventPointsRewardDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.rewardLevelPoints != null && this.__isset.rewardLevelPoints)
		{
			tField.Name = "rewardLevelPoints";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.rewardLevelPoints.Length));
			foreach (EvenPointsRewardLevels _iter5 in this.rewardLevelPoints)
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
