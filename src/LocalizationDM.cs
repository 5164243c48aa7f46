using System;
using Thrift.Protocol;

/// <summary>
/// The text of one localization key in each language the game has (Spanish, English, German, French,
/// Italian).
/// </summary>
[Serializable]
public class LocalizationDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool es;

		public bool en;

		public bool de;

		public bool fr;

		public bool it;
	}

	/// <summary>
	/// Read sets these flags, but Write ignores them and decides by null alone.
	/// </summary>
	public Isset __isset;

	public string es;

	public string en;

	public string de;

	public string fr;

	public string it;

	public LocalizationDM()
	{
	}

	/// <summary>
	/// A language missing from the input stays null. A field that arrives with a non-string wire
	/// type is skipped and keeps its earlier text.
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
					this.es = iprot.ReadString();
					this.__isset.es = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.en = iprot.ReadString();
					this.__isset.en = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.de = iprot.ReadString();
					this.__isset.de = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.String)
				{
					this.fr = iprot.ReadString();
					this.__isset.fr = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.String)
				{
					this.it = iprot.ReadString();
					this.__isset.it = true;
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

	/// <summary>
	/// Only non-null languages are written, in id order es, en, de, fr, it. Reading and writing
	/// back therefore keeps absent languages absent. An empty string is still written.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("LocalizationDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.es != null)
		{
			tField.Name = "es";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.es);
			oprot.WriteFieldEnd();
		}
		if (this.en != null)
		{
			tField.Name = "en";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.en);
			oprot.WriteFieldEnd();
		}
		if (this.de != null)
		{
			tField.Name = "de";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.de);
			oprot.WriteFieldEnd();
		}
		if (this.fr != null)
		{
			tField.Name = "fr";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.fr);
			oprot.WriteFieldEnd();
		}
		if (this.it != null)
		{
			tField.Name = "it";
			tField.Type = TType.String;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.it);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
