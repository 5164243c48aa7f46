using System;
using Thrift.Protocol;

/// <summary>
/// The player's inbox messages.
/// </summary>
[Serializable]
public class Inbox : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool messages;
	}

	public Isset __isset;

	public InboxRecord[] messages;

	public Inbox()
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
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// The array is assigned before its elements are read. If an element read
					// throws, messages is left partly filled with null entries.
					this.messages = new InboxRecord[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.messages[_i2] = new InboxRecord();
						this.messages[_i2].Read(iprot);
					}
					iprot.ReadListEnd();
					this.__isset.messages = true;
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
		TStruct struc = new TStruct("Inbox");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null array omits the field, while an empty one is written as a zero-length list.
		if (this.messages != null)
		{
			tField.Name = "messages";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.messages.Length));
			foreach (InboxRecord _elem4 in this.messages)
			{
				_elem4.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
