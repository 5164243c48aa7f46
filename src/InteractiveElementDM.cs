using System;
using Thrift.Protocol;

/// <summary>
/// An interactive element of a map: its prefab, the skill it fires, what activates it (amount is the
/// seconds or taps needed), how many times it can be used (0 = no limit) and its reload time in
/// seconds.
/// </summary>
[Serializable]
public class InteractiveElementDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool assetName;

		public bool skillId;
	}

	/// <summary>
	/// Raised only by Read. Write goes by null for the three strings.
	/// </summary>
	public Isset __isset;

	public string id;

	public string assetName;

	/// <summary>
	/// bundleId, the trigger, amount, loopTimes and timeToReload have no flags. Missing values stay
	/// 0 and are still written, so an absent loopTimes comes back out as 0.
	/// </summary>
	public int bundleId;

	public string skillId;

	public InteractiveElementTrigger interactiveElementTrigger;

	public int amount;

	public int loopTimes;

	/// <summary>
	/// Held as float but sent as Double. A reload time of 1.3 read from the wire is stored as 1.3f
	/// and written back as about 1.2999999523.
	/// </summary>
	public float timeToReload;

	public InteractiveElementDM()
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
					this.assetName = iprot.ReadString();
					this.__isset.assetName = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.bundleId = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.skillId = iprot.ReadString();
					this.__isset.skillId = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.I32)
				{
					// Any 32-bit number is cast to the trigger enum. Numbers with no named member
					// are kept unchanged.
					this.interactiveElementTrigger = (InteractiveElementTrigger)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.I32)
				{
					this.amount = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 7:
				if (tField.Type == TType.I32)
				{
					this.loopTimes = iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 8:
				if (tField.Type == TType.Double)
				{
					this.timeToReload = (float)iprot.ReadDouble();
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

	/// <summary>
	/// Written in id order. The three strings are dropped when null, and every other field is
	/// always written.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("InteractiveElementDM");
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
		if (this.assetName != null)
		{
			tField.Name = "assetName";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.assetName);
			oprot.WriteFieldEnd();
		}
		tField.Name = "bundleId";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.bundleId);
		oprot.WriteFieldEnd();
		if (this.skillId != null)
		{
			tField.Name = "skillId";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.skillId);
			oprot.WriteFieldEnd();
		}
		tField.Name = "interactiveElementTrigger";
		tField.Type = TType.I32;
		tField.ID = 5;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.interactiveElementTrigger);
		oprot.WriteFieldEnd();
		tField.Name = "amount";
		tField.Type = TType.I32;
		tField.ID = 6;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.amount);
		oprot.WriteFieldEnd();
		tField.Name = "loopTimes";
		tField.Type = TType.I32;
		tField.ID = 7;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.loopTimes);
		oprot.WriteFieldEnd();
		tField.Name = "timeToReload";
		tField.Type = TType.Double;
		tField.ID = 8;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.timeToReload);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
