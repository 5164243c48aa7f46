using System;
using Thrift.Protocol;

/// <summary>
/// A challenge rule that locks some tower spots of the map, named by their spot ids.
/// </summary>
[Serializable]
public class LockedTowerSpotsChallengeTypeDM : ChallengeTypeDM, TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool lockedTowerSpotIds;
	}

	/// <summary>
	/// Only Read sets these flags. The two-argument constructor leaves them false, and Write checks
	/// null instead.
	/// </summary>
	public Isset __isset;

	public string[] lockedTowerSpotIds;

	public LockedTowerSpotsChallengeTypeDM()
	{
	}

	/// <summary>
	/// The array is stored as given, so later changes to the caller's array show through here.
	/// </summary>
	public LockedTowerSpotsChallengeTypeDM(string id, string[] lockedTowerSpotIds) : this()
	{
		this.id = id;
		this.lockedTowerSpotIds = lockedTowerSpotIds;
	}

	/// <summary>
	/// True when the spot with this name is in the locked list.
	/// </summary>
	public bool IsTowerSpotLocked(string towerSpotId)
	{
		// A null list means no spot is locked. Array.IndexOf matches by string equality, which is
		// exact and case-sensitive: "Spot1" does not match "spot1".
		return this.lockedTowerSpotIds != null && Array.IndexOf(this.lockedTowerSpotIds, towerSpotId) >= 0;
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
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// The array is sized from the count the wire declares, before any element is
					// read.
					this.lockedTowerSpotIds = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.lockedTowerSpotIds[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					// The flag is raised only after the whole list has been read.
					this.__isset.lockedTowerSpotIds = true;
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
		TStruct struc = new TStruct("LockedTowerSpotsChallengeTypeDM");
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
		if (this.lockedTowerSpotIds != null)
		{
			tField.Name = "lockedTowerSpotIds";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.lockedTowerSpotIds.Length));
			foreach (string _elem4 in this.lockedTowerSpotIds)
			{
				oprot.WriteString(_elem4);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
