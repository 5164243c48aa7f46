// Stand-in for the engine's Resources: loading gives a blank placeholder asset of the asked type (a script on an inactive object kept across scenes).
using System;

namespace UnityEngine
{
	public static class Resources
	{
		public static ResourceRequest LoadAsync<T>(string path) where T : Object
		{
			return new ResourceRequest { asset = Placeholder(typeof(T), path), isDone = true };
		}

		static Object Placeholder(Type type, string path)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				EngineHost.Suspend();
				try
				{
					GameObject go = new GameObject(name);
					go.selfActive = false;
					go.keepOnLoad = true;
					return type == typeof(GameObject) ? go : EngineHost.AddComponent(go, type, 0);
				}
				finally
				{
					EngineHost.Resume();
				}
			}
			Object asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}
	}
}
