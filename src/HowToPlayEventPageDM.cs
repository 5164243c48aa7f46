using System;
using Thrift.Protocol;

/// <summary>
/// A page of an event's how-to-play screen: the localization keys of its title and text, and the event
/// screen shown as its header when it has one.
/// </summary>
[Serializable]
public class HowToPlayEventPageDM : TAbstractBase, TBase
{
	/// <summary>
	/// Raised only by Read. Assigning the public fields directly leaves these flags untouched, and
	/// Write ignores them and goes by null alone.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool titleLocalizationKey;

		public bool contentTitleLocalizationKey;

		public bool contentLocalizationKey;

		public bool contentHeaderEventScreenId;
	}

	public Isset __isset;

	public string id;

	public string titleLocalizationKey;

	public string contentTitleLocalizationKey;

	/// <summary>
	/// The content type has no flag. When it is absent from the wire it stays 0 and is still
	/// written.
	/// </summary>
	public HowToPlayContentType howToPlayContentType;

	public string contentLocalizationKey;

	public string contentHeaderEventScreenId;

	public HowToPlayEventPageDM()
	{
	}

	/// <summary>
	/// Fields may arrive in any order. Unknown ids and mismatched wire types are skipped, so data
	/// carrying extra fields still reads.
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
					this.__isset.id = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.String)
				{
					this.titleLocalizationKey = iprot.ReadString();
					this.__isset.titleLocalizationKey = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 3:
				if (tField.Type == TType.String)
				{
					this.contentTitleLocalizationKey = iprot.ReadString();
					this.__isset.contentTitleLocalizationKey = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 4:
				if (tField.Type == TType.I32)
				{
					this.howToPlayContentType = (HowToPlayContentType)iprot.ReadI32();
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 5:
				if (tField.Type == TType.String)
				{
					this.contentLocalizationKey = iprot.ReadString();
					this.__isset.contentLocalizationKey = true;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 6:
				if (tField.Type == TType.String)
				{
					this.contentHeaderEventScreenId = iprot.ReadString();
					this.__isset.contentHeaderEventScreenId = true;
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
	/// Strings are left out only when null; an empty string is still written.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("HowToPlayEventPageDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.id != null)
		{
			tField.Name = "id";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.id);
			oprot.WriteFieldEnd();
		}
		if (this.titleLocalizationKey != null)
		{
			tField.Name = "titleLocalizationKey";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.titleLocalizationKey);
			oprot.WriteFieldEnd();
		}
		if (this.contentTitleLocalizationKey != null)
		{
			tField.Name = "contentTitleLocalizationKey";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.contentTitleLocalizationKey);
			oprot.WriteFieldEnd();
		}
		tField.Name = "howToPlayContentType";
		tField.Type = TType.I32;
		tField.ID = 4;
		oprot.WriteFieldBegin(tField);
		oprot.WriteI32((int)this.howToPlayContentType);
		oprot.WriteFieldEnd();
		if (this.contentLocalizationKey != null)
		{
			tField.Name = "contentLocalizationKey";
			tField.Type = TType.String;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.contentLocalizationKey);
			oprot.WriteFieldEnd();
		}
		// A page without a header screen keeps this null, and the field is dropped from the
		// output.
		if (this.contentHeaderEventScreenId != null)
		{
			tField.Name = "contentHeaderEventScreenId";
			tField.Type = TType.String;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.contentHeaderEventScreenId);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
