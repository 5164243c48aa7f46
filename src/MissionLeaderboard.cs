using System;
using Thrift.Protocol;

/// <summary>
/// The scores of one mission.
/// </summary>
[Serializable]
public class MissionLeaderboard : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool missionId;

		public bool scores;
	}

	public Isset __isset;

	public string missionId;

	public UserScore[] scores;

	public MissionLeaderboard()
	{
	}

	public MissionLeaderboard(string missionId, UserScore[] scores) : this()
	{
		this.missionId = missionId;
		// Keeps the caller's array itself, so sorting reorders that array too.
		this.scores = scores;
	}

	/// <summary>
	/// Orders the scores from the best (highest score) to the worst and numbers their rankPosition
	/// from 1.
	/// </summary>
	public void SortAscending()
	{
		// Compares b with a, so higher scores come first. Needs scores and every entry to be
		// non-null. Array.Sort is unstable, so two scores of 500 get ranks 1 and 2 in no fixed
		// order.
		Array.Sort(this.scores, (UserScore a, UserScore b) => b.score.CompareTo(a.score));
		for (int i = 0; i < this.scores.Length; i++)
		{
			// Ranks are positions, not shared places: scores 900, 500 and 300 get 1, 2 and 3.
			this.scores[i].rankPosition = i + 1;
		}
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
					this.missionId = iprot.ReadString();
					this.__isset.missionId = true;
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
					this.scores = new UserScore[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.scores[_i2] = new UserScore();
						this.scores[_i2].Read(iprot);
					}
					iprot.ReadListEnd();
					this.__isset.scores = true;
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
		TStruct struc = new TStruct("MissionLeaderboard");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.missionId != null)
		{
			tField.Name = "missionId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.missionId);
			oprot.WriteFieldEnd();
		}
		if (this.scores != null)
		{
			tField.Name = "scores";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.scores.Length));
			foreach (UserScore _elem4 in this.scores)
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
