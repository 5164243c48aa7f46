using System;
using Thrift.Protocol;

/// <summary>
/// A tower of an arena tower setup: the spot it stands on, which tower it is, the coins that
/// activate it and how many seconds it stays active.
/// </summary>
[Serializable]
public class ArenaTowerSetupDetail : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool towerSpotId;

		public bool towerId;
	}

	private string _towerSpotId;
	private string _towerId;

	public ArenaTowerSetupDetail.Isset __isset;

	public string towerSpotId
	{
		get
		{
			return this._towerSpotId;
		}
		set
		{
			this.__isset.towerSpotId = true;
			this._towerSpotId = value;
		}
	}

	public string towerId
	{
		get
		{
			return this._towerId;
		}
		set
		{
			this.__isset.towerId = true;
			this._towerId = value;
		}
	}

	public int towerCost;

	public int activeTime;

	public ArenaTowerSetupDetail()
	{
	}

	/// <summary>
	/// Ids 1 to 4 map to spot, tower, cost and active time. Fields absent from the stream keep
	/// their prior values.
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
					this.towerSpotId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.towerId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.towerCost = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.activeTime = iprot.ReadI32();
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
		TStruct struc = new TStruct("ArenaTowerSetupDetail");
		oprot.WriteStructBegin(struc);
		// One TField is reused for every field; each block sets name, type and id before
		// WriteFieldBegin.
		TField tField = default(TField);
		// Strings need both a value and the isset flag. Setting a property to null still marks it
		// set, but Write skips null, so the field is omitted.
		if (this.towerSpotId != null && this.__isset.towerSpotId)
		{
			tField.Name = "towerSpotId";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.towerSpotId);
			oprot.WriteFieldEnd();
		}
		if (this.towerId != null && this.__isset.towerId)
		{
			tField.Name = "towerId";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.towerId);
			oprot.WriteFieldEnd();
		}
		// towerCost and activeTime are always written, even when never assigned, so a reader
		// cannot tell 0 from missing.
		tField.Name = "towerCost";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.towerCost);
		oprot.WriteFieldEnd();
		tField.Name = "activeTime";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.activeTime);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
