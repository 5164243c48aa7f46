// Stand-in for the engine's TextAsset: a text file's contents as text.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		private byte[] data = new byte[0];

		public TextAsset()
		{
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(data); }
		}

		public override string ToString()
		{
			return text;
		}
	}
}
