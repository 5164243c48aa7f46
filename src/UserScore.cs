using System;
using Thrift.Protocol;

/// <summary>
/// A player's entry in a leaderboard: who, the score, the avatar address, the position (1 = first) and
/// the player's rank points.
/// </summary>
[Serializable]
public class UserScore : BaseUserScore, TAbstractBase, TBase
{
	/// <summary>
	/// Only the string fields have flags; score, rankPosition, rankPoints and basePoints read as 0
	/// when they are absent.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool userId;

		public bool name;

		public bool pictureUrl;
	}

	public Isset __isset;

	public string userId;

	public int score;

	public string name;

	public string pictureUrl;

	public int rankPosition;

	public int rankPoints;

	public UserScore()
	{
	}

	/// <summary>
	/// pictureUrl stays null, and rankPosition and rankPoints stay 0.
	/// </summary>
	public UserScore(string userId, int score, string name) : this()
	{
		this.userId = userId;
		this.score = score;
		this.name = name;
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
					this.userId = iprot.ReadString();
					this.__isset.userId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					this.score = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.name = iprot.ReadString();
					this.__isset.name = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.pictureUrl = iprot.ReadString();
					this.__isset.pictureUrl = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					this.rankPosition = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.rankPoints = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			// Field 7 fills basePoints, which comes from BaseUserScore, not from this class.
			case 7:
				if (tField.Type == TType.I32)
				{
					this.basePoints = iprot.ReadI32();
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
		TStruct struc = new TStruct("UserScore");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.userId != null)
		{
			tField.Name = "userId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.userId);
			oprot.WriteFieldEnd();
		}
		// The int fields are always written, so a score or position of 0 still goes on the wire;
		// only null strings are left out.
		tField.Name = "score";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.score);
		oprot.WriteFieldEnd();
		if (this.name != null)
		{
			tField.Name = "name";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.name);
			oprot.WriteFieldEnd();
		}
		if (this.pictureUrl != null)
		{
			tField.Name = "pictureUrl";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.pictureUrl);
			oprot.WriteFieldEnd();
		}
		tField.Name = "rankPosition";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.rankPosition);
		oprot.WriteFieldEnd();
		tField.Name = "rankPoints";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.rankPoints);
		oprot.WriteFieldEnd();
		// basePoints goes out as field 7, after the fields declared here, so the ids stay
		// ascending.
		tField.Name = "basePoints";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.basePoints);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
