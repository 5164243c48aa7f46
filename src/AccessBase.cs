/// <summary>
/// What the game's data-file access reports when it fails.
/// </summary>
public static class AccessBase
{
	public class Error
	{
		public enum Code
		{
			/// <summary>The file is missing.</summary>
			NotFound,
			/// <summary>The file is older than the one shipped with the game.</summary>
			OldVersion,
			/// <summary>The file could not be read or is damaged.</summary>
			ReadError,
		}

		public Code code;
		public string description;

		public Error(Code code, string description)
		{
			this.code = code;
			this.description = description;
		}
	}
}
