namespace ExtensionsUtils
{
	/// <summary>
	/// Flag tests on LoadingParams.
	/// </summary>
	public static class LoadingParamsExtensions
	{
		/// <summary>
		/// Whether every flag of flags is set in value.
		/// </summary>
		public static bool Has(this LoadingParams value, LoadingParams flags)
		{
			return (value & flags) == flags;
		}
	}
}
