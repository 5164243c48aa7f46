using System;
using Thrift.Protocol;

/// <summary>
/// A relic the player owns (profile): its instance id and the id of its definition. Who has it
/// equipped is worked out by the client from the hero and tower slots.
/// </summary>
[Serializable]
public class RelicInstance : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool relicId;
	}

	public Isset __isset;

	public string id;

	public string relicId;

	/// <summary>
	/// Definition of this relic, filled in when the profile is post-processed.
	/// </summary>
	public RelicDM relicDM;

	/// <summary>
	/// Whether a hero or tower class has this relic in one of its slots.
	/// </summary>
	public bool equipped;

	/// <summary>
	/// Hero id or tower id of the owner, when equipped.
	/// </summary>
	public string owner;

	/// <summary>
	/// Side of the owner, when equipped.
	/// </summary>
	public ForceSide currentSide;

	public RelicInstance()
	{
	}

	/// <summary>
	/// Level a character needs to equip this relic (from its definition).
	/// </summary>
	public int levelRequirement
	{
		get { return this.relicDM.levelRequirement; }
	}

	/// <summary>
	/// Localized name of the owner: the hero or tower whose id is in owner; empty when nothing in the
	/// data model has that id.
	/// </summary>
	public string ownerName
	{
		get
		{
			HeroDM hero;
			if (ClientDataModel.current.heroesDM.TryGetValue(this.owner, out hero))
			{
				return hero.name;
			}
			TowerDM tower;
			if (ClientDataModel.current.towersDM.TryGetValue(this.owner, out tower))
			{
				return tower.name;
			}
			return string.Empty;
		}
	}

	/// <summary>
	/// True when this relic is equipped and its owner is the given hero or tower id.
	/// </summary>
	public bool IsEquippedBy(string characterId)
	{
		return this.equipped && this.owner == characterId;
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
				if (tField.Type == TType.String)
				{
					this.relicId = iprot.ReadString();
					this.__isset.relicId = true;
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
		TStruct struc = new TStruct("RelicInstance");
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
		if (this.relicId != null)
		{
			tField.Name = "relicId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.relicId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
