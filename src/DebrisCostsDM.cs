using System;
using Thrift.Protocol;

/// <summary>
/// Soft-currency cost of bombing each successive debris in a mission; the last cost repeats.
/// </summary>
[Serializable]
public class DebrisCostsDM : TAbstractBase, TBase
{
	[Serializable]
	public struct Isset
	{
		public bool debrisCosts;
	}

	private int[] _debrisCosts;

	public DebrisCostsDM.Isset __isset;

	public int[] debrisCosts
	{
		get
		{
			return this._debrisCosts;
		}
		set
		{
			this.__isset.debrisCosts = true;
			this._debrisCosts = value;
		}
	}

	public DebrisCostsDM()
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
					int[] _debrisCosts1;
					TList _list2 = iprot.ReadListBegin();
					// The array is built and assigned only after every entry is read, so an error
					// partway leaves the earlier costs. An empty list still sets the flag and
					// yields a zero-length array.
					_debrisCosts1 = new int[_list2.Count];
					for (int _i3 = 0; _i3 < _list2.Count; _i3++)
					{
						_debrisCosts1[_i3] = iprot.ReadI32();
					}
					iprot.ReadListEnd();
					this.debrisCosts = _debrisCosts1;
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
		TStruct struc = new TStruct("DebrisCostsDM");
		oprot.WriteStructBegin(struc);
		TField tField = default(TField);
		if (this.debrisCosts != null && this.__isset.debrisCosts)
		{
			tField.Name = "debrisCosts";
			tField.Type = TType.List;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			// Order is significant: entry 0 is the cost of the first debris, so entries are
			// written and read back in the same sequence.
			oprot.WriteListBegin(new TList(TType.I32, this.debrisCosts.Length));
			foreach (int _iter5 in this.debrisCosts)
			{
				oprot.WriteI32(_iter5);
			}
			oprot.WriteListEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
}
