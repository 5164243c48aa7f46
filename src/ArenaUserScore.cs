using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// A player's row on an arena leaderboard: who it is, the rank and event points, the points before
/// multipliers (basePoints, from BaseUserScore) and the heroes played.
/// </summary>
[Serializable]
public class ArenaUserScore : BaseUserScore, TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool userId;

		public bool name;

		public bool pictureUrl;

		public bool heroesId;
	}

	private string _userId;
	private string _name;
	private string _pictureUrl;
	private string[] _heroesId;

	public ArenaUserScore.Isset __isset;

	public string userId
	{
		get
		{
			return this._userId;
		}
		set
		{
			this.__isset.userId = true;
			this._userId = value;
		}
	}

	public string name
	{
		get
		{
			return this._name;
		}
		set
		{
			this.__isset.name = true;
			this._name = value;
		}
	}

	public string pictureUrl
	{
		get
		{
			return this._pictureUrl;
		}
		set
		{
			this.__isset.pictureUrl = true;
			this._pictureUrl = value;
		}
	}

	public int rankPosition;

	public int score;

	public string[] heroesId
	{
		get
		{
			return this._heroesId;
		}
		set
		{
			this.__isset.heroesId = true;
			this._heroesId = value;
		}
	}

	public ArenaUserScore()
	{
	}

	/// <summary>
	/// On a new instance, a row missing field 4 keeps rank 0, which the comparer below puts ahead
	/// of rank 1.
	/// </summary>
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
					this.userId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.name = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.pictureUrl = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.rankPosition = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					this.score = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					// basePoints is not declared in this class. It is read as field 6 and always
					// written there, between score and heroesId.
					this.basePoints = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.List)
				{
					string[] _heroesId1;
					TList _list2 = iprot.ReadListBegin();
					// Sized from the wire count, so a count of 0 yields an empty array rather than
					// null.
					_heroesId1 = new string[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						_heroesId1[_i3] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.heroesId = _heroesId1;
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
		TStruct struc = new TStruct("ArenaUserScore");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.userId != null && this.__isset.userId)
		{
			tField.Name = "userId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.userId);
			oprot.WriteFieldEnd();
		}
		if (this.name != null && this.__isset.name)
		{
			tField.Name = "name";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.name);
			oprot.WriteFieldEnd();
		}
		if (this.pictureUrl != null && this.__isset.pictureUrl)
		{
			tField.Name = "pictureUrl";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.pictureUrl);
			oprot.WriteFieldEnd();
		}
		// rankPosition, score and basePoints are always sent, so a row built without them reports
		// 0 for each.
		tField.Name = "rankPosition";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.rankPosition);
		oprot.WriteFieldEnd();
		tField.Name = "score";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.score);
		oprot.WriteFieldEnd();
		tField.Name = "basePoints";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.basePoints);
		oprot.WriteFieldEnd();
		// A null heroesId omits field 7, so the reader keeps null; an empty array goes out as a
		// list of length 0.
		if (this.heroesId != null && this.__isset.heroesId)
		{
			tField.Name = "heroesId";
			tField.Type = TType.List;
			tField.ID = 7;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.heroesId.Length));
			foreach (string _iter5 in this.heroesId)
			{
				oprot.WriteString(_iter5);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// Orders scores from the best rank down: by rank position ascending, then by score descending.
	/// </summary>
	public class SortByRankPositionDescending : IComparer<ArenaUserScore>
	{
		/// <summary>
		/// Rank positions are compared with CompareTo, not subtraction, so extreme values cannot
		/// overflow. Both arguments must be non-null.
		/// </summary>
		public int Compare(ArenaUserScore x, ArenaUserScore y)
		{
			if (x.rankPosition != y.rankPosition)
			{
				return x.rankPosition.CompareTo(y.rankPosition);
			}
			// Equal ranks fall back to score with the arguments swapped, which puts the higher
			// score first. Scores 50 and 80 at rank 3 sort as 80, then 50.
			return y.score.CompareTo(x.score);
		}
	}
}
