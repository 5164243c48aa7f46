/*
 * Reads a Thrift struct by skipping every field up to the stop marker, keeping nothing, and writes
 * it back as an empty struct.
 */
using System;
using Thrift.Protocol;

/// <summary>
/// Server-side soft currency multiplier; the client reads none of its fields.
/// </summary>
[Serializable]
public class SoftCurrencyMultiplierDM : TAbstractBase, TBase
{
	public SoftCurrencyMultiplierDM()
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
			// Skip consumes the whole value of any type, nested structs and lists included, so the
			// next ReadFieldBegin starts at a field header.
			TProtocolUtil.Skip(iprot, tField.Type);
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("SoftCurrencyMultiplierDM");
		oprot.WriteStructBegin(struc);
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
