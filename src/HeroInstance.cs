using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// A hero the user owns: instance id, which hero it is, its level, experience and upgrade
/// (evolution) level from 1, the relics in its slots, and its hit points and attack at that level
/// (computed by UserProfile.CacheHeroStats). heroDM is linked after loading and is never
/// serialized. Level caps and the skill come from the hero's HeroesLevelCapDM entry for the upgrade
/// level.
/// </summary>
[Serializable]
public class HeroInstance : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool heroId;

		public bool relics;
	}

	private string _id;
	private string _heroId;
	private RelicEquipSlot[] _relics;

	public HeroInstance.Isset __isset;

	public string id
	{
		get
		{
			return this._id;
		}
		set
		{
			this.__isset.id = true;
			this._id = value;
		}
	}

	public string heroId
	{
		get
		{
			return this._heroId;
		}
		set
		{
			this.__isset.heroId = true;
			this._heroId = value;
		}
	}

	public int level;

	public int xp;

	public int upgradeLevel;

	public RelicEquipSlot[] relics
	{
		get
		{
			return this._relics;
		}
		set
		{
			this.__isset.relics = true;
			this._relics = value;
		}
	}

	public int hp;

	public int attack;

	[NonSerialized]
	public HeroDM heroDM;

	public HeroInstance()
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
					this.id = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.heroId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.level = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.xp = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					this.upgradeLevel = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.List)
				{
					RelicEquipSlot[] _relics1;
					TList _list2 = iprot.ReadListBegin();
					_relics1 = new RelicEquipSlot[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						RelicEquipSlot _elem4;
						_elem4 = new RelicEquipSlot();
						_elem4.Read(iprot);
						_relics1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					this.relics = _relics1;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.I32)
				{
					this.hp = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.I32)
				{
					this.attack = iprot.ReadI32();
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
		TStruct struc = new TStruct("HeroInstance");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.id != null && this.__isset.id)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		if (this.heroId != null && this.__isset.heroId)
		{
			tField.Name = "heroId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.heroId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "level";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.level);
		oprot.WriteFieldEnd();
		tField.Name = "xp";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.xp);
		oprot.WriteFieldEnd();
		tField.Name = "upgradeLevel";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.upgradeLevel);
		oprot.WriteFieldEnd();
		if (this.relics != null && this.__isset.relics)
		{
			tField.Name = "relics";
			tField.Type = TType.List;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.relics.Length));
			foreach (RelicEquipSlot _iter5 in this.relics)
			{
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		tField.Name = "hp";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.hp);
		oprot.WriteFieldEnd();
		tField.Name = "attack";
		tField.Type = TType.I32;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.attack);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// Level cap at the current upgrade level; the entities' maximum hero level when the data model
	/// has no level caps for the hero.
	/// </summary>
	public int actualLevelCap
	{
		get
		{
			HeroLevelCapDataDM data = this.currentLevelCapData;
			return data != null ? data.levelCap : ClientDataModel.current.entitiesControlVarsDM.heroesMaxLevel;
		}
	}

	/// <summary>
	/// Highest level cap the hero can reach by upgrading.
	/// </summary>
	public int maxLevelCap
	{
		get
		{
			HeroesLevelCapDM levelCap = this.levelCapDM;
			return levelCap != null ? levelCap.maxLevel : ClientDataModel.current.entitiesControlVarsDM.heroesMaxLevel;
		}
	}

	/// <summary>
	/// The hero's skill at the current upgrade level; null when the data model has none.
	/// </summary>
	public SkillDM skillDM
	{
		get
		{
			HeroLevelCapDataDM data = this.currentLevelCapData;
			return data != null && data.skillId != null ? ClientDataModel.current.skillsDM.TryGetValue(data.skillId) : null;
		}
	}

	/// <summary>
	/// Skill level (1 plus the number of times the skill changed up to the current upgrade level)
	/// and how far it is from the last skill level, as a fraction that is 1 when the skill can not
	/// improve any more. For example skills A, A, B, C over four upgrade levels give (2, 2/3) at
	/// upgrade level 3.
	/// </summary>
	public KeyValuePair<int, float> skillProgress
	{
		get
		{
			HeroesLevelCapDM levelCap = this.levelCapDM;
			if (levelCap == null || levelCap.data == null || levelCap.data.Length == 0)
			{
				return new KeyValuePair<int, float>(1, 1f);
			}
			int current = this.LevelCapDataIndex(levelCap);
			int skillLevel = 1;
			int maxSkillLevel = 1;
			for (int i = 1; i < levelCap.data.Length; i++)
			{
				if (levelCap.data[i].skillId != levelCap.data[i - 1].skillId)
				{
					maxSkillLevel++;
					if (i <= current)
					{
						skillLevel++;
					}
				}
			}
			return new KeyValuePair<int, float>(skillLevel, (float)skillLevel / maxSkillLevel);
		}
	}

	private HeroesLevelCapDM levelCapDM
	{
		get
		{
			return ClientDataModel.current.heroesLevelCapDM.TryGetValue(this.heroId);
		}
	}

	private HeroLevelCapDataDM currentLevelCapData
	{
		get
		{
			HeroesLevelCapDM levelCap = this.levelCapDM;
			if (levelCap == null || levelCap.data == null || levelCap.data.Length == 0)
			{
				return null;
			}
			return levelCap.data[this.LevelCapDataIndex(levelCap)];
		}
	}

	/// <summary>
	/// Entry of the level cap data for the upgrade level, clamped to the entries there are.
	/// </summary>
	private int LevelCapDataIndex(HeroesLevelCapDM levelCap)
	{
		return Math.Min(Math.Max(this.upgradeLevel - 1, 0), levelCap.data.Length - 1);
	}

	/// <summary>
	/// True when the hero has a synergy with the world (planet).
	/// </summary>
	public bool HasPlanetSynergy(string worldId)
	{
		foreach (PlanetSynergyDM planetSynergy in ClientDataModel.current.planetSynergyDM.Values)
		{
			if (planetSynergy.heroId == this.heroId && planetSynergy.worldId == worldId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when a partner of one of the hero's synergies is in the user's current deck.
	/// </summary>
	public bool HasTeamSynergy()
	{
		return this.HasSynergyInDeck(Singleton<UserProfileManager>.instance.userProfile.currentDeck);
	}

	/// <summary>
	/// Same as HasTeamSynergy, with the user's arena deck.
	/// </summary>
	public bool HasArenaTeamSynergy()
	{
		return this.HasSynergyInDeck(Singleton<UserProfileManager>.instance.userProfile.currentArenaDeck);
	}

	private bool HasSynergyInDeck(Dictionary<string, HeroInstance> deck)
	{
		if (deck == null)
		{
			return false;
		}
		foreach (HeroSynergyDM heroSynergy in ClientDataModel.current.heroSynergyDM.Values)
		{
			if (heroSynergy.heroId != this.heroId)
			{
				continue;
			}
			foreach (HeroInstance hero in deck.Values)
			{
				if (hero.heroId == heroSynergy.partnerHeroId)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Experience at which a hero level starts.
	/// </summary>
	public static int LevelToXp(int level)
	{
		return UserProgressionUtils.HeroLevelToXp(level);
	}
}
