using System;
using Thrift.Protocol;

/// <summary>
/// Public profile of a player, as shown to other players: name, avatar address, rank points,
/// achievements, hero decks and unlocked hero slots.
/// </summary>
[Serializable]
public class User : TAbstractBase, TBase
{
	/// <summary>
	/// Flags are raised only in Read; assigning the public fields does not touch them. The
	/// rankPoints field has no flag, and Write checks for null rather than these flags.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool name;

		public bool photo;

		public bool achievements;

		public bool decks;

		public bool heroSlots;
	}

	public Isset __isset;

	public string name;

	public string photo;

	public int rankPoints;

	public UserAchievement[] achievements;

	public HeroDecks decks;

	public HeroSlots heroSlots;

	public User()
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
			case 2:
				if (tField.Type == TType.String)
				{
					this.photo = iprot.ReadString();
					this.__isset.photo = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					// The rankPoints field has no isset flag, so a missing field leaves 0,
					// indistinguishable from a real score of 0.
					this.rankPoints = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// The length comes from the list header. Each slot gets a fresh
					// UserAchievement that reads its own struct from the stream.
					this.achievements = new UserAchievement[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.achievements[_i2] = new UserAchievement();
						this.achievements[_i2].Read(iprot);
					}
					iprot.ReadListEnd();
					this.__isset.achievements = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Struct)
				{
					// A new HeroDecks replaces any earlier instance instead of merging into it.
					// The same holds for heroSlots below.
					this.decks = new HeroDecks();
					this.decks.Read(iprot);
					this.__isset.decks = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.Struct)
				{
					this.heroSlots = new HeroSlots();
					this.heroSlots.Read(iprot);
					this.__isset.heroSlots = true;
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
		TStruct struc = new TStruct("User");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Write decides on null, not on __isset, so references assigned directly without Read are
		// still written.
		if (this.name != null)
		{
			tField.Name = "name";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.name);
			oprot.WriteFieldEnd();
		}
		if (this.photo != null)
		{
			tField.Name = "photo";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.photo);
			oprot.WriteFieldEnd();
		}
		// The rankPoints field is always written, 0 if never set.
		tField.Name = "rankPoints";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.rankPoints);
		oprot.WriteFieldEnd();
		if (this.achievements != null)
		{
			tField.Name = "achievements";
			tField.Type = TType.List;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.achievements.Length));
			foreach (UserAchievement _elem4 in this.achievements)
			{
				_elem4.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.decks != null)
		{
			tField.Name = "decks";
			tField.Type = TType.Struct;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			this.decks.Write(oprot);
			oprot.WriteFieldEnd();
		}
		if (this.heroSlots != null)
		{
			tField.Name = "heroSlots";
			tField.Type = TType.Struct;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			this.heroSlots.Write(oprot);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
