using System;
using Thrift.Protocol;

/// <summary>
/// A message in the player's inbox: its kind and source, the player who sent it (if any) and the
/// reward it carries.
/// </summary>
[Serializable]
public class InboxRecord : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool userName;

		public bool rewardItem;
	}

	/// <summary>
	/// Raised only by Read. Write ignores these flags and checks the reference fields for null.
	/// </summary>
	public Isset __isset;

	public string id;

	public InboxType inboxType;

	public InboxMessageType messageSource;

	/// <summary>
	/// Null when the message has no sending player, and the field is then left out of the output.
	/// </summary>
	public string userName;

	public RewardItem rewardItem;

	public InboxRecord()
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
				if (tField.Type == TType.I32)
				{
					// Any 32-bit number is cast to the enum. Unnamed values pass through and are
					// written back unchanged.
					this.inboxType = (InboxType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.I32)
				{
					this.messageSource = (InboxMessageType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.userName = iprot.ReadString();
					this.__isset.userName = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.Struct)
				{
					// A fresh RewardItem is built on every read, replacing any earlier one rather
					// than merging into it.
					this.rewardItem = new RewardItem();
					this.rewardItem.Read(iprot);
					this.__isset.rewardItem = true;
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
		TStruct struc = new TStruct("InboxRecord");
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
		// inboxType and messageSource have no flags and are always written. Missing ones stay at
		// the enum's 0 value.
		tField.Name = "inboxType";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.inboxType);
		oprot.WriteFieldEnd();
		tField.Name = "messageSource";
		tField.Type = TType.I32;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.messageSource);
		oprot.WriteFieldEnd();
		if (this.userName != null)
		{
			tField.Name = "userName";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.userName);
			oprot.WriteFieldEnd();
		}
		if (this.rewardItem != null)
		{
			tField.Name = "rewardItem";
			tField.Type = TType.Struct;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			this.rewardItem.Write(oprot);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
