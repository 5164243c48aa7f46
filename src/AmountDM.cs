using System;
using Thrift.Protocol;

/// <summary>
/// A number an effect or trigger applies: a quantity or a percentage, relative to the caster (SELF)
/// or the target (OTHER).
/// </summary>
[Serializable]
public class AmountDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool id;
	}

	private string _id;

	/// <summary>
	/// Only id has a flag. amountType, value and reference are always written, so an instance that
	/// was never read sends 0 for each.
	/// </summary>
	public AmountDM.Isset __isset;

	public string id
	{
		get
		{
			return this._id;
		}
		set
		{
			this.__isset.id = true;
			this._id = value;
		}
	}

	public AmountType amountType;

	public float value;

	public AmountReference reference;

	public AmountDM()
	{
	}

	/// <summary>
	/// Unknown IDs and fields of an unexpected wire type are skipped; absent fields keep their
	/// current values.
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
				if (tField.Type == TType.I32)
				{
					this.amountType = (AmountType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.Double)
				{
					// The wire value is a double and the field a float, so precision is lost: 0.1
					// read here is written back as 0.10000000149011612.
					this.value = (float)iprot.ReadDouble();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.reference = (AmountReference)iprot.ReadI32();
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
		TStruct struc = new TStruct("AmountDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.id != null && this.__isset.id)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		tField.Name = "amountType";
		tField.Type = TType.I32;
		tField.ID = 2;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.amountType);
		oprot.WriteFieldEnd();
		tField.Name = "value";
		tField.Type = TType.Double;
		tField.ID = 3;
		oprot.WriteFieldBegin(tField);
		oprot.WriteDouble((double)this.value);
		oprot.WriteFieldEnd();
		tField.Name = "reference";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.reference);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
