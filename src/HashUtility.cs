/*
 * Produces lowercase hexadecimal MD5 digests of a file or byte array. A single static MD5 instance
 * is reset and reused for every call.
 */
using System.IO;
using System.Security.Cryptography;

public static class HashUtility
{
	private static MD5 md5 = new MD5CryptoServiceProvider(); //reusing the same provider saves a nominal amount of memory 

	public static string MD5(string path, int offset = 0)
	{		
		return MD5(File.ReadAllBytes(path), offset);
	}
    public static string MD5(byte[] bytes, int offset = 0)
    {
        md5.Initialize();
        // Bytes before offset are left out of the hash.
        byte[] hash = md5.ComputeHash(bytes, offset, bytes.Length - offset);
        return ToHex(hash);
    }

    public static string ToHex( this byte[] bytes )
    {
        char[] c = new char[bytes.Length * 2];

        int b;

        for( int i = 0, j = 0; i < bytes.Length; i++, j++ )
        {
            b = bytes[i] >> 4;
            // 0x37 + 0x20 is 0x57, so nibbles 10 to 15 map to 'a' to 'f' and 0 to 9 map to '0' to
            // '9'; byte 0xAF becomes "af".
            c[j] = (char)( b > 9 ? b + 0x37 + 0x20 : b + 0x30 );
            b = bytes[i] & 0xF;
            c[++j] = (char)( b > 9 ? b + 0x37 + 0x20 : b + 0x30 );
        }

        return new string( c );
    }
}
