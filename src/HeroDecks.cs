using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// The user's decks: the hero instance ids of each side. The instance dictionaries are built from
/// them after loading and are never serialized.
/// </summary>
[Serializable]
public class HeroDecks : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool lightSide;

		public bool darkSide;
	}

	private string[] _lightSide;
	private string[] _darkSide;

	public HeroDecks.Isset __isset;

	public string[] lightSide
	{
		get
		{
			return this._lightSide;
		}
		set
		{
			this.__isset.lightSide = true;
			this._lightSide = value;
		}
	}

	public string[] darkSide
	{
		get
		{
			return this._darkSide;
		}
		set
		{
			this.__isset.darkSide = true;
			this._darkSide = value;
		}
	}

	/// <summary>
	/// Neither Read nor Write touches these dictionaries. After each Read they still hold their old
	/// contents and must be rebuilt from the id arrays.
	/// </summary>
	[NonSerialized]
	public Dictionary<string, HeroInstance> lightSideDeckInstances;

	[NonSerialized]
	public Dictionary<string, HeroInstance> darkSideDeckInstances;

	public HeroDecks()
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
					string[] _lightSide1;
					TList _list2 = iprot.ReadListBegin();
					// The array is sized from the wire count, and each element is read as a string
					// in order. The array replaces lightSide only after the list closes.
					_lightSide1 = new string[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						_lightSide1[_i3] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.lightSide = _lightSide1;
				}
				else
				{
					TProtocolUtil.Skip(iprot, tField.Type);
				}
				break;
			case 2:
				if (tField.Type == TType.List)
				{
					string[] _darkSide5;
					TList _list6 = iprot.ReadListBegin();
					// The dark side works the same way. An empty list gives an empty array, not
					// null, and still counts as set.
					_darkSide5 = new string[_list6.Count];
					for (int _i7 = 0; _i7 < _list6.Count; _i7++)
					{
						_darkSide5[_i7] = iprot.ReadString();
					}
					iprot.ReadListEnd();
					this.darkSide = _darkSide5;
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
		TStruct struc = new TStruct("HeroDecks");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		// Sent only when set and non-null. An empty array is still sent, as an empty list.
		if (this.lightSide != null && this.__isset.lightSide)
		{
			tField.Name = "lightSide";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.lightSide.Length));
			// Each id is written as it stands, and duplicates are kept.
			foreach (string _iter9 in this.lightSide)
			{
				oprot.WriteString(_iter9);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		if (this.darkSide != null && this.__isset.darkSide)
		{
			tField.Name = "darkSide";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.String, this.darkSide.Length));
			foreach (string _iter10 in this.darkSide)
			{
				oprot.WriteString(_iter10);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
