using System.Text;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Turns Thrift structs into bytes and back: the binary protocol the server speaks, and a
/// readable JSON form for logs.
/// </summary>
public static class ThriftUtility
{
	public static byte[] SerializeBinary(TBase message)
	{
		TMemoryBuffer buffer = new TMemoryBuffer();
		message.Write(new TBinaryProtocol(buffer));
		return buffer.GetBuffer();
	}

	/// <summary>
	/// Reads a T from bytes in the binary protocol. With throwOnError a malformed input throws;
	/// without it the error is logged and what was read so far is returned.
	/// </summary>
	public static T DeserializeBinary<T>(byte[] bytes, bool throwOnError) where T : TBase, new()
	{
		T message = new T();
		try
		{
			message.Read(new TBinaryProtocol(new TMemoryBuffer(bytes ?? new byte[0])));
		}
		catch (System.Exception e)
		{
			if (throwOnError)
			{
				throw;
			}
			Log.Error("ThriftUtility: could not read {0}: {1}", typeof(T).Name, e.Message);
		}
		return message;
	}

	/// <summary>
	/// The struct's public fields and properties as JSON text (UTF-8), for logging.
	/// </summary>
	public static byte[] SerializeJson(TBase message)
	{
		return Encoding.UTF8.GetBytes(LitJson.JsonMapper.ToJson(message));
	}
}
