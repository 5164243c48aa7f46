using System;
using Thrift.Protocol;

/// <summary>
/// Body of /user/activateItems: the items to activate.
/// </summary>
[Serializable]
public class UserActivateItemsRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool itemIds;
	}

	public Isset __isset;

	public string[] itemIds;

	public UserActivateItemsRequest()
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
					// The array is sized from the list header. An empty list gives a zero-length
					// array with the flag set, which differs from an absent field.
					this.itemIds = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.itemIds[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.itemIds = true;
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
		TStruct struc = new TStruct("UserActivateItemsRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null itemIds omits field 1, while an empty array writes an empty list. Readers can
		// tell these apart.
		if (this.itemIds != null)
		{
			tField.Name = "itemIds";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.itemIds.Length));
			foreach (string _elem4 in this.itemIds)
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
