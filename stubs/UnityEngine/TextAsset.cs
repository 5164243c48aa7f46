// Stand-in for the engine's TextAsset: a text file's asset. No asset is loaded into one here, so its text is empty.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text
		{
			get { return string.Empty; }
		}

		public override string ToString()
		{
			return text;
		}
	}
}
