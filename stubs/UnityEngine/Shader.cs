// Stand-in for the engine's Shader: a named shader; Find always finds one, since nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		private static readonly Dictionary<string, Shader> byName = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader shader;
			if (!byName.TryGetValue(name, out shader))
			{
				shader = new Shader();
				shader.name = name;
				byName[name] = shader;
			}
			return shader;
		}
	}
}
