// Stand-in for the game server's data model publishing: the data model file the client ships and downloads.
using System;
using System.IO;
using System.Security.Cryptography;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameServer
{
	/// <summary>
	/// The data model file as the client's DataModelFile reads it: a ConnectDataModel header
	/// (version and hash) followed by the ClientDataModel, both in Thrift's binary protocol. The
	/// hash is the SHA-1 of the data model's bytes, so the same model always gives the same file.
	/// </summary>
	public static class DataModelWriter
	{
		/// <summary>Version of the data model the server answers with (header dm-version).</summary>
		public const int Version = 1;

		public static string Hash(ClientDataModel model)
		{
			using (SHA1 sha = SHA1.Create())
			{
				return Convert.ToHexString(sha.ComputeHash(ThriftUtility.SerializeBinary(model))).ToLowerInvariant();
			}
		}

		public static byte[] FileBytes(ClientDataModel model)
		{
			ConnectDataModel header = new ConnectDataModel();
			header.version = Version;
			header.hash = Hash(model);
			header.__isset.hash = true;

			TMemoryBuffer buffer = new TMemoryBuffer();
			TProtocol protocol = new TBinaryProtocol(buffer);
			header.Write(protocol);
			model.Write(protocol);
			return buffer.GetBuffer();
		}

		public static void WriteFile(ClientDataModel model, string path)
		{
			string folder = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(folder);
			File.WriteAllBytes(path, FileBytes(model));
		}

		/// <summary>
		/// The model as the client has it after reading the file: written and read back, so only
		/// what the file carries is in it.
		/// </summary>
		public static ClientDataModel RoundTrip(ClientDataModel model)
		{
			return ThriftUtility.DeserializeBinary<ClientDataModel>(ThriftUtility.SerializeBinary(model), true);
		}
	}
}
