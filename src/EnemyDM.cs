using System;
using Thrift.Protocol;

/// <summary>
/// An enemy: its side, kind, behaviour and size, its stats at level 1 and at the maximum level (see
/// UserProfile.CalculateCurveValueFloat), its attacks, the coins and energy it gives, the defense
/// points it takes when it escapes, its skills, its assets and attack sounds, and how the enemy
/// collection shows it. id, assetName and bundleId are the AssetDM fields.
/// </summary>
[Serializable]
public class EnemyDM : AssetDM, TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool skillIds;

		public bool portraitAssetName;

		public bool firstAppearance;

		public bool onStartNormal_attackSoundId;

		public bool onStartSpecial_attackSoundId;

		public bool onFireNormal_attackSoundId;

		public bool onFireSpecial_attackSoundId;

		public bool onHitNormal_attackSoundId;
	}

	private string[] _skillIds;
	private string _portraitAssetName;
	private string _firstAppearance;
	private string _onStartNormal_attackSoundId;
	private string _onStartSpecial_attackSoundId;
	private string _onFireNormal_attackSoundId;
	private string _onFireSpecial_attackSoundId;
	private string _onHitNormal_attackSoundId;

	/// <summary>
	/// __isset covers only the reference fields that have properties: skillIds, portraitAssetName,
	/// firstAppearance and the five attack sound ids. Every plain field below is always written, so
	/// its default of 0 or false is sent as a real value.
	/// </summary>
	public EnemyDM.Isset __isset;

	public ForceSide forceSide;

	public EnemyType enemyType;

	public BehaviourType behaviourType;

	public Size size;

	/// <summary>
	/// Per the class summary, the min and max stat pairs are the values at level 1 and at the
	/// maximum level. Read and Write pass both through as they are.
	/// </summary>
	public int minBaseHP;

	public int maxBaseHP;

	public int minDamage;

	public int maxDamage;

	public float armor;

	public int shield;

	public float attackSpeed;

	public float movementSpeed;

	public float detectionRange;

	public bool isFlier;

	public bool useAutoAttack;

	public AttackType attackType;

	public AttackType special_AttackType;

	public float normalAttackBulletSpeed;

	public float specialAttackBulletSpeed;

	public bool undodgeable;

	public bool armorPenetration;

	public bool shieldPenetration;

	public int coinDrop;

	public float energyCdr;

	public int defensePointsTaken;

	public string[] skillIds
	{
		get
		{
			return this._skillIds;
		}
		set
		{
			this.__isset.skillIds = true;
			this._skillIds = value;
		}
	}

	public string portraitAssetName
	{
		get
		{
			return this._portraitAssetName;
		}
		set
		{
			this.__isset.portraitAssetName = true;
			this._portraitAssetName = value;
		}
	}

	/// <summary>
	/// These three are plain fields and always written, unlike the flagged strings around them.
	/// </summary>
	public int metaGameBundleId;

	public int enemyCollectionAmount;

	public bool isVisibleInCollection;

	public string firstAppearance
	{
		get
		{
			return this._firstAppearance;
		}
		set
		{
			this.__isset.firstAppearance = true;
			this._firstAppearance = value;
		}
	}

	public string onStartNormal_attackSoundId
	{
		get
		{
			return this._onStartNormal_attackSoundId;
		}
		set
		{
			this.__isset.onStartNormal_attackSoundId = true;
			this._onStartNormal_attackSoundId = value;
		}
	}

	public string onStartSpecial_attackSoundId
	{
		get
		{
			return this._onStartSpecial_attackSoundId;
		}
		set
		{
			this.__isset.onStartSpecial_attackSoundId = true;
			this._onStartSpecial_attackSoundId = value;
		}
	}

	public string onFireNormal_attackSoundId
	{
		get
		{
			return this._onFireNormal_attackSoundId;
		}
		set
		{
			this.__isset.onFireNormal_attackSoundId = true;
			this._onFireNormal_attackSoundId = value;
		}
	}

	public string onFireSpecial_attackSoundId
	{
		get
		{
			return this._onFireSpecial_attackSoundId;
		}
		set
		{
			this.__isset.onFireSpecial_attackSoundId = true;
			this._onFireSpecial_attackSoundId = value;
		}
	}

	public string onHitNormal_attackSoundId
	{
		get
		{
			return this._onHitNormal_attackSoundId;
		}
		set
		{
			this.__isset.onHitNormal_attackSoundId = true;
			this._onHitNormal_attackSoundId = value;
		}
	}

	public EnemyDM()
	{
	}

	/// <summary>
	/// Read does not reset the object first. A field missing from the stream keeps its current
	/// value, so reading into a reused EnemyDM can mix data from two records. Unknown field ids,
	/// and fields of an unexpected wire type, are skipped.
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
					// id, assetName and bundleId are the AssetDM fields. They use ids 1, 28 and
					// 29, so the inherited fields do not form one block of ids.
					this.id = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					// The enum casts accept any int. A number with no named member is kept and
					// written back as the same number.
					this.forceSide = (ForceSide)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.enemyType = (EnemyType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.behaviourType = (BehaviourType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					this.size = (Size)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.minBaseHP = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.I32)
				{
					this.maxBaseHP = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.I32)
				{
					this.minDamage = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 9:
				if (tField.Type == TType.I32)
				{
					this.maxDamage = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 10:
				if (tField.Type == TType.Double)
				{
					// Doubles from the wire are narrowed to float here and widened again on write.
					// A float therefore survives a round trip exactly, but the double originally
					// sent may not.
					this.armor = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 11:
				if (tField.Type == TType.I32)
				{
					this.shield = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 12:
				if (tField.Type == TType.Double)
				{
					this.attackSpeed = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 13:
				if (tField.Type == TType.Double)
				{
					this.movementSpeed = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 14:
				if (tField.Type == TType.Double)
				{
					this.detectionRange = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 15:
				if (tField.Type == TType.Bool)
				{
					this.isFlier = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 16:
				if (tField.Type == TType.Bool)
				{
					this.useAutoAttack = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 17:
				if (tField.Type == TType.I32)
				{
					this.attackType = (AttackType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 18:
				if (tField.Type == TType.I32)
				{
					this.special_AttackType = (AttackType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 19:
				if (tField.Type == TType.Double)
				{
					this.normalAttackBulletSpeed = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 20:
				if (tField.Type == TType.Double)
				{
					this.specialAttackBulletSpeed = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 21:
				if (tField.Type == TType.Bool)
				{
					this.undodgeable = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 22:
				if (tField.Type == TType.Bool)
				{
					this.armorPenetration = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 23:
				if (tField.Type == TType.Bool)
				{
					this.shieldPenetration = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 24:
				if (tField.Type == TType.I32)
				{
					this.coinDrop = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 25:
				if (tField.Type == TType.Double)
				{
					this.energyCdr = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 26:
				if (tField.Type == TType.I32)
				{
					this.defensePointsTaken = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 27:
				if (tField.Type == TType.List)
				{
					string[] _skillIds1;
					TList _list2 = iprot.ReadListBegin();
					// The array length comes from the list header, and each entry is read as a
					// string in order.
					_skillIds1 = new string[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						_skillIds1[_i3] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					// skillIds is set only after ReadListEnd, so a read that fails inside the list
					// leaves the previous array.
					this.skillIds = _skillIds1;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 28:
				if (tField.Type == TType.String)
				{
					this.assetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 29:
				if (tField.Type == TType.I32)
				{
					this.bundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 30:
				if (tField.Type == TType.String)
				{
					this.portraitAssetName = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 31:
				if (tField.Type == TType.I32)
				{
					this.metaGameBundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 32:
				if (tField.Type == TType.I32)
				{
					this.enemyCollectionAmount = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 33:
				if (tField.Type == TType.Bool)
				{
					this.isVisibleInCollection = iprot.ReadBool();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 34:
				if (tField.Type == TType.String)
				{
					this.firstAppearance = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 35:
				if (tField.Type == TType.String)
				{
					this.onStartNormal_attackSoundId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 36:
				if (tField.Type == TType.String)
				{
					this.onStartSpecial_attackSoundId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 37:
				if (tField.Type == TType.String)
				{
					this.onFireNormal_attackSoundId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 38:
				if (tField.Type == TType.String)
				{
					this.onFireSpecial_attackSoundId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 39:
				if (tField.Type == TType.String)
				{
					this.onHitNormal_attackSoundId = iprot.ReadString();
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
		TStruct struc = new TStruct("EnemyDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// id is written whenever it is not null, with no isset check, since the AssetDM fields
		// have no flag here.
		if (this.id != null)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		// Each field id must stay in step with its case label in Read. A renumbered id makes old
		// data land in the wrong field or be skipped.
		tField.Name = "forceSide";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.forceSide);
		oprot.WriteFieldEnd();
		tField.Name = "enemyType";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.enemyType);
		oprot.WriteFieldEnd();
		tField.Name = "behaviourType";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.behaviourType);
		oprot.WriteFieldEnd();
		tField.Name = "size";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.size);
		oprot.WriteFieldEnd();
		tField.Name = "minBaseHP";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.minBaseHP);
		oprot.WriteFieldEnd();
		tField.Name = "maxBaseHP";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.maxBaseHP);
		oprot.WriteFieldEnd();
		tField.Name = "minDamage";
		tField.Type = TType.I32;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.minDamage);
		oprot.WriteFieldEnd();
		tField.Name = "maxDamage";
		tField.Type = TType.I32;
		tField.ID = 9;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.maxDamage);
		oprot.WriteFieldEnd();
		tField.Name = "armor";
		tField.Type = TType.Double;
		tField.ID = 10;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.armor);
		oprot.WriteFieldEnd();
		tField.Name = "shield";
		tField.Type = TType.I32;
		tField.ID = 11;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.shield);
		oprot.WriteFieldEnd();
		tField.Name = "attackSpeed";
		tField.Type = TType.Double;
		tField.ID = 12;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.attackSpeed);
		oprot.WriteFieldEnd();
		tField.Name = "movementSpeed";
		tField.Type = TType.Double;
		tField.ID = 13;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.movementSpeed);
		oprot.WriteFieldEnd();
		tField.Name = "detectionRange";
		tField.Type = TType.Double;
		tField.ID = 14;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.detectionRange);
		oprot.WriteFieldEnd();
		tField.Name = "isFlier";
		tField.Type = TType.Bool;
		tField.ID = 15;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.isFlier);
		oprot.WriteFieldEnd();
		tField.Name = "useAutoAttack";
		tField.Type = TType.Bool;
		tField.ID = 16;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.useAutoAttack);
		oprot.WriteFieldEnd();
		tField.Name = "attackType";
		tField.Type = TType.I32;
		tField.ID = 17;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.attackType);
		oprot.WriteFieldEnd();
		tField.Name = "special_AttackType";
		tField.Type = TType.I32;
		tField.ID = 18;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.special_AttackType);
		oprot.WriteFieldEnd();
		tField.Name = "normalAttackBulletSpeed";
		tField.Type = TType.Double;
		tField.ID = 19;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.normalAttackBulletSpeed);
		oprot.WriteFieldEnd();
		tField.Name = "specialAttackBulletSpeed";
		tField.Type = TType.Double;
		tField.ID = 20;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.specialAttackBulletSpeed);
		oprot.WriteFieldEnd();
		tField.Name = "undodgeable";
		tField.Type = TType.Bool;
		tField.ID = 21;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.undodgeable);
		oprot.WriteFieldEnd();
		tField.Name = "armorPenetration";
		tField.Type = TType.Bool;
		tField.ID = 22;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.armorPenetration);
		oprot.WriteFieldEnd();
		tField.Name = "shieldPenetration";
		tField.Type = TType.Bool;
		tField.ID = 23;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.shieldPenetration);
		oprot.WriteFieldEnd();
		tField.Name = "coinDrop";
		tField.Type = TType.I32;
		tField.ID = 24;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.coinDrop);
		oprot.WriteFieldEnd();
		tField.Name = "energyCdr";
		tField.Type = TType.Double;
		tField.ID = 25;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.energyCdr);
		oprot.WriteFieldEnd();
		tField.Name = "defensePointsTaken";
		tField.Type = TType.I32;
		tField.ID = 26;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.defensePointsTaken);
		oprot.WriteFieldEnd();
		// An empty skillIds array is still written, as a zero-length list, and reads back as an
		// empty array rather than null.
		if (this.skillIds != null && this.__isset.skillIds)
		{
			tField.Name = "skillIds";
			tField.Type = TType.List;
			tField.ID = 27;
			oprot.WriteFieldBegin(tField);
			// The list count is skillIds.Length, and the reader allocates exactly that many
			// entries.
			oprot.WriteListBegin(new TList(TType.String, this.skillIds.Length));
			foreach (string _iter5 in this.skillIds)
			{
				oprot.WriteString(_iter5);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		// assetName follows the same rule as id, while bundleId below is always written, even when
		// 0.
		if (this.assetName != null)
		{
			tField.Name = "assetName";
			tField.Type = TType.String;
			tField.ID = 28;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.assetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "bundleId";
		tField.Type = TType.I32;
		tField.ID = 29;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bundleId);
		oprot.WriteFieldEnd();
		if (this.portraitAssetName != null && this.__isset.portraitAssetName)
		{
			tField.Name = "portraitAssetName";
			tField.Type = TType.String;
			tField.ID = 30;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.portraitAssetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "metaGameBundleId";
		tField.Type = TType.I32;
		tField.ID = 31;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.metaGameBundleId);
		oprot.WriteFieldEnd();
		tField.Name = "enemyCollectionAmount";
		tField.Type = TType.I32;
		tField.ID = 32;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.enemyCollectionAmount);
		oprot.WriteFieldEnd();
		tField.Name = "isVisibleInCollection";
		tField.Type = TType.Bool;
		tField.ID = 33;
		oprot.WriteFieldBegin(tField);
		oprot.WriteBool(this.isVisibleInCollection);
		oprot.WriteFieldEnd();
		if (this.firstAppearance != null && this.__isset.firstAppearance)
		{
			tField.Name = "firstAppearance";
			tField.Type = TType.String;
			tField.ID = 34;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.firstAppearance);
			oprot.WriteFieldEnd();
		}
		if (this.onStartNormal_attackSoundId != null && this.__isset.onStartNormal_attackSoundId)
		{
			tField.Name = "onStartNormal_attackSoundId";
			tField.Type = TType.String;
			tField.ID = 35;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.onStartNormal_attackSoundId);
			oprot.WriteFieldEnd();
		}
		if (this.onStartSpecial_attackSoundId != null && this.__isset.onStartSpecial_attackSoundId)
		{
			tField.Name = "onStartSpecial_attackSoundId";
			tField.Type = TType.String;
			tField.ID = 36;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.onStartSpecial_attackSoundId);
			oprot.WriteFieldEnd();
		}
		if (this.onFireNormal_attackSoundId != null && this.__isset.onFireNormal_attackSoundId)
		{
			tField.Name = "onFireNormal_attackSoundId";
			tField.Type = TType.String;
			tField.ID = 37;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.onFireNormal_attackSoundId);
			oprot.WriteFieldEnd();
		}
		if (this.onFireSpecial_attackSoundId != null && this.__isset.onFireSpecial_attackSoundId)
		{
			tField.Name = "onFireSpecial_attackSoundId";
			tField.Type = TType.String;
			tField.ID = 38;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.onFireSpecial_attackSoundId);
			oprot.WriteFieldEnd();
		}
		if (this.onHitNormal_attackSoundId != null && this.__isset.onHitNormal_attackSoundId)
		{
			tField.Name = "onHitNormal_attackSoundId";
			tField.Type = TType.String;
			tField.ID = 39;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.onHitNormal_attackSoundId);
			oprot.WriteFieldEnd();
		}
		// The Stop field ends the struct, and Read loops until it sees it. Leaving it out would
		// make the reader run on into the next data.
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// The text properties build a localization key from id plus a suffix. For example, id "x"
	/// gives "x_name" here and "x_description_2" below.
	/// </summary>
	public string name
	{
		get
		{
			// The lookup runs on every get. Nothing is cached, so the text follows the current
			// localization.
			return Singleton<AppLocalization>.instance.Get(this.id + "_name");
		}
	}

	public string shortName
	{
		get
		{
			return Singleton<AppLocalization>.instance.Get(this.id + "_shortName");
		}
	}

	public string description
	{
		get
		{
			return Singleton<AppLocalization>.instance.Get(this.id + "_description");
		}
	}

	public string description_2
	{
		get
		{
			return Singleton<AppLocalization>.instance.Get(this.id + "_description_2");
		}
	}

	/// <summary>
	/// The attack sounds are looked up by id in the data model; null when the id is not set or unknown.
	/// </summary>
	public AttackSoundDM onStartNormalAttackSoundDM
	{
		get
		{
			// Each get repeats the lookup in ClientDataModel.current. The result follows the data
			// model current at that moment, not the one loaded when this record was read.
			return this.onStartNormal_attackSoundId != null ? ClientDataModel.current.attackSoundsDM.TryGetValue(this.onStartNormal_attackSoundId) : null;
		}
	}

	public AttackSoundDM onStartSpecialattackSoundDM
	{
		get
		{
			return this.onStartSpecial_attackSoundId != null ? ClientDataModel.current.attackSoundsDM.TryGetValue(this.onStartSpecial_attackSoundId) : null;
		}
	}

	public AttackSoundDM onFireNormalAttackSoundDM
	{
		get
		{
			return this.onFireNormal_attackSoundId != null ? ClientDataModel.current.attackSoundsDM.TryGetValue(this.onFireNormal_attackSoundId) : null;
		}
	}

	public AttackSoundDM onFireSpecialAttackSoundDM
	{
		get
		{
			return this.onFireSpecial_attackSoundId != null ? ClientDataModel.current.attackSoundsDM.TryGetValue(this.onFireSpecial_attackSoundId) : null;
		}
	}

	public AttackSoundDM onHitNormalattackSoundDM
	{
		get
		{
			return this.onHitNormal_attackSoundId != null ? ClientDataModel.current.attackSoundsDM.TryGetValue(this.onHitNormal_attackSoundId) : null;
		}
	}
}
