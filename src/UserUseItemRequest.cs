/*
 * Carries an item id and a livesTaken count as Thrift fields 1 and 2. Unlike the isset-based
 * structs, it has no presence flags, so Write emits both fields every time and Read simply
 * overwrites whichever fields arrive.
 */
using System;
using Thrift.Protocol;

[Serializable]
public class UserUseItemRequest : TAbstractBase, TBase
{
	public string itemId;

	public int livesTaken;

	public UserUseItemRequest()
	{
	}

	public UserUseItemRequest(string itemId, int livesTaken) : this()
	{
		this.itemId = itemId;
		this.livesTaken = livesTaken;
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
			// Missing fields keep their prior values, such as 0 for livesTaken on a new instance;
			// unknown IDs and mismatched types are skipped.
			switch (tField.ID)
			{
			case 1:
				if (tField.Type == TType.String)
				{
					this.itemId = iprot.ReadString();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.I32)
				{
					// Read as a signed 32-bit value, so any int round-trips exactly.
					this.livesTaken = iprot.ReadI32();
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
		TStruct struc = new TStruct("UserUseItemRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "itemId";
		tField.Type = TType.String;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteString(this.itemId);
		oprot.WriteFieldEnd();
		tField.Name = "livesTaken";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32(this.livesTaken);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
