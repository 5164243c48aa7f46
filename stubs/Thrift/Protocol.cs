// Stand-in for the synchronous Apache Thrift API that the generated classes call: our own small
// replacement, not the library. Types and members are the ones the game's code uses.
using System;
using System.IO;

namespace Thrift
{
	public class TException : Exception
	{
		public TException(string message) : base(message) { }
	}
}

namespace Thrift.Protocol
{
	public enum TType : byte
	{
		Stop = 0, Void = 1, Bool = 2, Byte = 3, Double = 4, I16 = 6, I32 = 8, I64 = 10,
		String = 11, Struct = 12, Map = 13, Set = 14, List = 15
	}

	public struct TField
	{
		public string Name;
		public TType Type;
		public short ID;
		public TField(string name, TType type, short id) { Name = name; Type = type; ID = id; }
	}

	public struct TStruct
	{
		public string Name;
		public TStruct(string name) { Name = name; }
	}

	public struct TMap
	{
		public TType KeyType;
		public TType ValueType;
		public int Count;
		public TMap(TType keyType, TType valueType, int count) { KeyType = keyType; ValueType = valueType; Count = count; }
	}

	public struct TList
	{
		public TType ElementType;
		public int Count;
		public TList(TType elementType, int count) { ElementType = elementType; Count = count; }
	}

	public struct TSet
	{
		public TType ElementType;
		public int Count;
		public TSet(TType elementType, int count) { ElementType = elementType; Count = count; }
	}

	public interface TAbstractBase
	{
		void Write(TProtocol oprot);
	}

	public interface TBase : TAbstractBase
	{
		void Read(TProtocol iprot);
	}

	public class TProtocolException : Thrift.TException
	{
		public TProtocolException(string message) : base(message) { }
	}

	public abstract class TProtocol
	{
		protected Thrift.Transport.TTransport trans;

		protected TProtocol(Thrift.Transport.TTransport trans) { this.trans = trans; }

		public abstract void WriteStructBegin(TStruct struc);
		public abstract void WriteStructEnd();
		public abstract void WriteFieldBegin(TField field);
		public abstract void WriteFieldEnd();
		public abstract void WriteFieldStop();
		public abstract void WriteMapBegin(TMap map);
		public abstract void WriteMapEnd();
		public abstract void WriteListBegin(TList list);
		public abstract void WriteListEnd();
		public abstract void WriteBool(bool b);
		public abstract void WriteByte(sbyte b);
		public abstract void WriteI16(short i16);
		public abstract void WriteI32(int i32);
		public abstract void WriteI64(long i64);
		public abstract void WriteDouble(double d);
		public abstract void WriteString(string s);
		public abstract void WriteBinary(byte[] b);

		public abstract TStruct ReadStructBegin();
		public abstract void ReadStructEnd();
		public abstract TField ReadFieldBegin();
		public abstract void ReadFieldEnd();
		public abstract TMap ReadMapBegin();
		public abstract void ReadMapEnd();
		public abstract TList ReadListBegin();
		public abstract void ReadListEnd();
		public abstract TSet ReadSetBegin();
		public abstract void ReadSetEnd();
		public abstract bool ReadBool();
		public abstract sbyte ReadByte();
		public abstract short ReadI16();
		public abstract int ReadI32();
		public abstract long ReadI64();
		public abstract double ReadDouble();
		public abstract string ReadString();
		public abstract byte[] ReadBinary();
	}

	/// <summary>The Thrift binary protocol (strict, big-endian) over a transport.</summary>
	public class TBinaryProtocol : TProtocol
	{
		public TBinaryProtocol(Thrift.Transport.TTransport trans) : base(trans) { }

		public override void WriteStructBegin(TStruct struc) { }
		public override void WriteStructEnd() { }
		public override void WriteFieldBegin(TField field) { WriteByte((sbyte)field.Type); WriteI16(field.ID); }
		public override void WriteFieldEnd() { }
		public override void WriteFieldStop() { WriteByte((sbyte)TType.Stop); }
		public override void WriteMapBegin(TMap map) { WriteByte((sbyte)map.KeyType); WriteByte((sbyte)map.ValueType); WriteI32(map.Count); }
		public override void WriteMapEnd() { }
		public override void WriteListBegin(TList list) { WriteByte((sbyte)list.ElementType); WriteI32(list.Count); }
		public override void WriteListEnd() { }
		public override void WriteBool(bool b) { WriteByte(b ? (sbyte)1 : (sbyte)0); }
		public override void WriteByte(sbyte b) { trans.Write(new[] { (byte)b }, 0, 1); }
		public override void WriteI16(short i16) { WriteBig(i16, 2); }
		public override void WriteI32(int i32) { WriteBig(i32, 4); }
		public override void WriteI64(long i64) { WriteBig(i64, 8); }
		public override void WriteDouble(double d) { WriteI64(BitConverter.DoubleToInt64Bits(d)); }
		public override void WriteString(string s) { WriteBinary(System.Text.Encoding.UTF8.GetBytes(s)); }
		public override void WriteBinary(byte[] b) { WriteI32(b.Length); trans.Write(b, 0, b.Length); }

		void WriteBig(long v, int size)
		{
			byte[] buf = new byte[size];
			for (int i = size - 1; i >= 0; i--, v >>= 8)
			{
				buf[i] = (byte)v;
			}
			trans.Write(buf, 0, size);
		}

		long ReadBig(int size)
		{
			byte[] buf = ReadAll(size);
			long v = 0;
			for (int i = 0; i < size; i++)
			{
				v = (v << 8) | buf[i];
			}
			return v;
		}

		byte[] ReadAll(int size)
		{
			if (size < 0)
			{
				throw new TProtocolException("Negative size: " + size);
			}
			byte[] buf = new byte[size];
			trans.ReadAll(buf, 0, size);
			return buf;
		}

		int ReadSize()
		{
			int size = ReadI32();
			if (size < 0)
			{
				throw new TProtocolException("Negative size: " + size);
			}
			return size;
		}

		public override TStruct ReadStructBegin() { return new TStruct(); }
		public override void ReadStructEnd() { }

		public override TField ReadFieldBegin()
		{
			TField field = new TField { Type = (TType)ReadByte() };
			if (field.Type != TType.Stop)
			{
				field.ID = ReadI16();
			}
			return field;
		}

		public override void ReadFieldEnd() { }
		public override TMap ReadMapBegin() { return new TMap((TType)ReadByte(), (TType)ReadByte(), ReadSize()); }
		public override void ReadMapEnd() { }
		public override TList ReadListBegin() { return new TList((TType)ReadByte(), ReadSize()); }
		public override void ReadListEnd() { }
		public override TSet ReadSetBegin() { return new TSet((TType)ReadByte(), ReadSize()); }
		public override void ReadSetEnd() { }
		public override bool ReadBool() { return ReadByte() == 1; }
		public override sbyte ReadByte() { return (sbyte)ReadAll(1)[0]; }
		public override short ReadI16() { return (short)ReadBig(2); }
		public override int ReadI32() { return (int)ReadBig(4); }
		public override long ReadI64() { return ReadBig(8); }
		public override double ReadDouble() { return BitConverter.Int64BitsToDouble(ReadI64()); }
		public override string ReadString() { return System.Text.Encoding.UTF8.GetString(ReadBinary()); }
		public override byte[] ReadBinary() { return ReadAll(ReadSize()); }
	}

	public static class TProtocolUtil
	{
		/// <summary>Reads past a value of the given type, whatever it holds.</summary>
		public static void Skip(TProtocol prot, TType type)
		{
			switch (type)
			{
			case TType.Bool: prot.ReadBool(); break;
			case TType.Byte: prot.ReadByte(); break;
			case TType.I16: prot.ReadI16(); break;
			case TType.I32: prot.ReadI32(); break;
			case TType.I64: prot.ReadI64(); break;
			case TType.Double: prot.ReadDouble(); break;
			case TType.String: prot.ReadBinary(); break;
			case TType.Struct:
				prot.ReadStructBegin();
				while (true)
				{
					TField field = prot.ReadFieldBegin();
					if (field.Type == TType.Stop)
					{
						break;
					}
					Skip(prot, field.Type);
					prot.ReadFieldEnd();
				}
				prot.ReadStructEnd();
				break;
			case TType.Map:
				TMap map = prot.ReadMapBegin();
				for (int i = 0; i < map.Count; i++)
				{
					Skip(prot, map.KeyType);
					Skip(prot, map.ValueType);
				}
				prot.ReadMapEnd();
				break;
			case TType.Set:
				TSet set = prot.ReadSetBegin();
				for (int i = 0; i < set.Count; i++)
				{
					Skip(prot, set.ElementType);
				}
				prot.ReadSetEnd();
				break;
			case TType.List:
				TList list = prot.ReadListBegin();
				for (int i = 0; i < list.Count; i++)
				{
					Skip(prot, list.ElementType);
				}
				prot.ReadListEnd();
				break;
			default:
				throw new TProtocolException("Unknown type to skip: " + type);
			}
		}
	}
}

namespace Thrift.Collections
{
	public class THashSet<T> : System.Collections.Generic.HashSet<T> { }
}

namespace Thrift.Transport
{
	public class TTransportException : Thrift.TException
	{
		public TTransportException(string message) : base(message) { }
	}

	public abstract class TTransport
	{
		public abstract int Read(byte[] buf, int off, int len);
		public abstract void Write(byte[] buf, int off, int len);

		public void ReadAll(byte[] buf, int off, int len)
		{
			int got = 0;
			while (got < len)
			{
				int n = Read(buf, off + got, len - got);
				if (n <= 0)
				{
					throw new TTransportException("Cannot read, end of data");
				}
				got += n;
			}
		}
	}

	/// <summary>A transport over any stream.</summary>
	public class TStreamTransport : TTransport
	{
		readonly Stream stream;
		public TStreamTransport(Stream stream) { this.stream = stream; }
		/// <summary>
		/// Apache Thrift's TStreamTransport keeps separate input and output streams and throws a
		/// TTransportException when the one a call needs is null. This stub reads and writes the
		/// single stream it was given and checks nothing, so a null stream fails with a
		/// NullReferenceException instead.
		/// </summary>
		public override int Read(byte[] buf, int off, int len) { return stream.Read(buf, off, len); }
		public override void Write(byte[] buf, int off, int len) { stream.Write(buf, off, len); }
	}

	/// <summary>A transport over a memory buffer: read what it was given, or collect what is written.</summary>
	public class TMemoryBuffer : TStreamTransport
	{
		readonly MemoryStream buffer;
		public TMemoryBuffer() : this(new MemoryStream()) { }
		public TMemoryBuffer(byte[] data) : this(new MemoryStream(data)) { }
		TMemoryBuffer(MemoryStream buffer) : base(buffer) { this.buffer = buffer; }
		public byte[] GetBuffer() { return buffer.ToArray(); }
	}
}
