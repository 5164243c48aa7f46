/*
 * Describes a wave by id, a delay and the ids of its subwaves, and converts it to and from a
 * Thrift struct with fields 1 to 3. There are no presence flags: Write emits every field, and the
 * float delay travels as a Thrift double.
 */
using System;
using Thrift.Protocol;

[Serializable]
public class WaveDM : TAbstractBase, TBase
{
	public string id;

	public float delay;

	public string[] subwaveIds;

	public WaveDM()
	{
	}

	public WaveDM(string id, float delay, string[] subwaveIds) : this()
	{
		this.id = id;
		this.delay = delay;
		this.subwaveIds = subwaveIds;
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
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.Double)
				{
					// Narrowed from double to float, so any precision beyond float is lost: 1.5
					// survives, while 0.1 becomes the nearest float.
					this.delay = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.List)
				{
					TList tList = iprot.ReadListBegin();
					// The array is sized from the list header, so an empty list gives a
					// zero-length array rather than null.
					this.subwaveIds = new string[tList.Count];
					for (int i = 0; i < tList.Count; i++)
					{
						this.subwaveIds[i] = iprot.ReadString();
					}
					iprot.ReadListEnd();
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
		TStruct struc = new TStruct("WaveDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		tField.Name = "id";
		tField.Type = TType.String;
		tField.ID = 1;
		oprot.WriteFieldBegin(tField);
		oprot.WriteString(this.id);
		oprot.WriteFieldEnd();
		tField.Name = "delay";
		tField.Type = TType.Double;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		// Widened to double; each float converts exactly, so reading it back yields the same
		// value.
		oprot.WriteDouble((double)this.delay);
		oprot.WriteFieldEnd();
		tField.Name = "subwaveIds";
		tField.Type = TType.List;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteListBegin(new TList(TType.String, this.subwaveIds.Length));
		foreach (string str in this.subwaveIds)
		{
			oprot.WriteString(str);
		}
		oprot.WriteListEnd();
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
