// Helper for the engine stand-ins: the CRC-32 checksum (PNG chunks, animator name hashes).
namespace UnityEngine
{
	internal static class Crc32
	{
		internal static uint Compute(byte[] data, int offset, int count)
		{
			uint crc = 0xFFFFFFFFu;
			for (int i = offset; i < offset + count; i++)
			{
				crc ^= data[i];
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1u) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
				}
			}
			return ~crc;
		}
	}
}
