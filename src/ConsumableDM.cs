using System;
using Thrift.Protocol;

/// <summary>
/// A consumable (booster) the player can use in battle: the skill it casts, the store it is sold in
/// (1 to 6) and its icons when available and used up. The quantity owned is the user's currency of
/// the same id.
/// </summary>
[Serializable]
public class ConsumableDM : TAbstractBase, TBase, IInteracterDM
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool skillId;

		public bool asset2dOn;

		public bool asset2dOff;
	}

	private string _id;
	private string _skillId;
	private string _asset2dOn;
	private string _asset2dOff;

	public ConsumableDM.Isset __isset;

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

	public string skillId
	{
		get
		{
			return this._skillId;
		}
		set
		{
			this.__isset.skillId = true;
			this._skillId = value;
		}
	}

	public int storeIndex;

	public string asset2dOn
	{
		get
		{
			return this._asset2dOn;
		}
		set
		{
			this.__isset.asset2dOn = true;
			this._asset2dOn = value;
		}
	}

	public string asset2dOff
	{
		get
		{
			return this._asset2dOff;
		}
		set
		{
			this.__isset.asset2dOff = true;
			this._asset2dOff = value;
		}
	}

	public ConsumableDM()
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
					this.skillId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.storeIndex = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.asset2dOn = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.String)
				{
					this.asset2dOff = iprot.ReadString();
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
		TStruct struc = new TStruct("ConsumableDM");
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
		if (this.skillId != null && this.__isset.skillId)
		{
			tField.Name = "skillId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.skillId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "storeIndex";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.storeIndex);
		oprot.WriteFieldEnd();
		if (this.asset2dOn != null && this.__isset.asset2dOn)
		{
			tField.Name = "asset2dOn";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.asset2dOn);
			oprot.WriteFieldEnd();
		}
		if (this.asset2dOff != null && this.__isset.asset2dOff)
		{
			tField.Name = "asset2dOff";
			tField.Type = TType.String;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.asset2dOff);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// The skill the consumable casts; null when skillId names no skill.
	/// </summary>
	public SkillDM skillDM
	{
		get
		{
			return ClientDataModel.current.skillsDM.TryGetValue(this.skillId);
		}
	}

	/// <summary>
	/// How many of this consumable the user owns, kept in the profile's currencies under its id.
	/// </summary>
	public int quantity
	{
		get
		{
			return Singleton<UserProfileManager>.instance.userProfile.currencies.TryGetValue(this.id);
		}
	}

	public string interacterId
	{
		get
		{
			return this.id;
		}
	}

	/// <summary>
	/// Kills made by the consumable's skill are counted for the consumable.
	/// </summary>
	public void AddKill(string enemyId, bool isSpawn)
	{
		DisposableSingleton<MiniGameManager>.instance.AddConsumableKill(this.id, enemyId, isSpawn);
	}
}
