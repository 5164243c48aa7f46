using System;
using Thrift.Protocol;

/// <summary>
/// Body of /social/acceptMessages: the inbox messages accepted.
/// </summary>
[Serializable]
public class SocialAcceptMessagesRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool messageIds;
	}

	public Isset __isset;

	public string[] messageIds;

	public SocialAcceptMessagesRequest()
	{
	}

	/// <summary>
	/// Fields are matched by id, not by order. An unknown id, or field 1 with a type other than
	/// list, is skipped, so messageIds stays null and its flag stays false.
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
				if (tField.Type == TType.List)
				{
					TList _list1 = iprot.ReadListBegin();
					// The array is sized from the list header. An empty list gives a zero-length
					// array rather than null, and Write sends it back as an empty list.
					this.messageIds = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.messageIds[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.messageIds = true;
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
		TStruct struc = new TStruct("SocialAcceptMessagesRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.messageIds != null)
		{
			tField.Name = "messageIds";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.messageIds.Length));
			foreach (string _elem4 in this.messageIds)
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
