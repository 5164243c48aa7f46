// Bridge for LitJson 0.19.0 (the real package): the JsonData members the game calls that 0.19 keeps
// behind its IJsonWrapper and IDictionary interfaces.
namespace LitJson
{
	public static class JsonDataCalls
	{
		public static bool Contains(this JsonData data, string key)
		{
			return data.ContainsKey(key);
		}

		public static string GetString(this JsonData data)
		{
			return ((IJsonWrapper)data).GetString();
		}

		public static int GetInt(this JsonData data)
		{
			return ((IJsonWrapper)data).GetInt();
		}

		public static bool GetBoolean(this JsonData data)
		{
			return ((IJsonWrapper)data).GetBoolean();
		}
	}
}
