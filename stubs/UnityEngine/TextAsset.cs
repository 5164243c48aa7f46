// Stand-in for the engine's TextAsset: a text file's contents as text and bytes.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		private byte[] data = new byte[0];

		public TextAsset()
		{
		}

		internal TextAsset(byte[] bytes)
		{
			data = bytes;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(data); }
		}

		public byte[] bytes
		{
			get { return data; }
		}

		public override string ToString()
		{
			return text;
		}
	}
}
