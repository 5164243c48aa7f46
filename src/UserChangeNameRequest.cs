using System;
using Thrift.Protocol;

/// <summary>
/// Body of /user/changeName: the new name.
/// </summary>
[Serializable]
public class UserChangeNameRequest : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool name;
	}

	public Isset __isset;

	public string name;

	public UserChangeNameRequest()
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
			// Field 1 of another type, and any unknown id, is skipped so the rest of the struct
			// still reads; name then stays null and __isset.name false.
			switch (tField.ID)
			{
			case 1:
				if (tField.Type == TType.String)
				{
					this.name = iprot.ReadString();
					this.__isset.name = true;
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
		TStruct struc = new TStruct("UserChangeNameRequest");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// A null name sends no field at all, so the reader keeps its own default.
		if (this.name != null)
		{
			tField.Name = "name";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.name);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
