using System;
using Thrift.Protocol;

/// <summary>
/// An attack sound: the variants one is picked from at random.
/// </summary>
[Serializable]
public class AttackSoundDM : TAbstractBase, TBase
{
	/// <summary>
	/// Both members are optional on the wire. Each is written only after being assigned through its
	/// setter, and only while non-null.
	/// </summary>
	[Serializable]
	public struct Isset
	{
		public bool id;

		public bool data;
	}

	private string _id;
	private AttackSoundData[] _data;

	public AttackSoundDM.Isset __isset;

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

	public AttackSoundData[] data
	{
		get
		{
			return this._data;
		}
		set
		{
			this.__isset.data = true;
			this._data = value;
		}
	}

	public AttackSoundDM()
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
				if (tField.Type == TType.List)
				{
					AttackSoundData[] _data1;
					TList _list2 = iprot.ReadListBegin();
					// The array is sized from the count in the list header, and elements fill it
					// in wire order. It replaces data only after the whole list is read.
					_data1 = new AttackSoundData[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						AttackSoundData _elem4;
						_elem4 = new AttackSoundData();
						_elem4.Read(iprot);
						_data1[_i3] = _elem4;
					}
					iprot.ReadListEnd();
					this.data = _data1;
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
	/// For a fresh instance, nothing is set, so only the stop marker is written.
	/// </summary>
	public void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("AttackSoundDM");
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
		if (this.data != null && this.__isset.data)
		{
			tField.Name = "data";
			tField.Type = TType.List;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteListBegin(new TList(TType.Struct, this.data.Length));
			foreach (AttackSoundData _iter5 in this.data)
			{
				_iter5.Write(oprot);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
