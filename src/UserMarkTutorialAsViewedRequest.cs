using System;
using Thrift.Protocol;

/// <summary>
/// Body of /user/markTutorialAsViewed: the tutorials seen.
/// </summary>
[Serializable]
public class UserMarkTutorialAsViewedRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool tutorialIds;
	}

	public Isset __isset;

	public string[] tutorialIds;

	public UserMarkTutorialAsViewedRequest()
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
					// The array is sized from the count on the wire, so an empty list gives an
					// empty array, not null, and still sets the flag.
					this.tutorialIds = new string[_list1.Count];
					for (int _i2 = 0; _i2 < _list1.Count; _i2++)
					{
						this.tutorialIds[_i2] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.__isset.tutorialIds = true;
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
		TStruct struc = new TStruct("UserMarkTutorialAsViewedRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null array sends no field, while an empty one sends a list of length 0; the reader
		// tells them apart through __isset.
		if (this.tutorialIds != null)
		{
			tField.Name = "tutorialIds";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.tutorialIds.Length));
			foreach (string _elem4 in this.tutorialIds)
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
