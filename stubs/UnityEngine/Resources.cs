// Stand-in for the engine's Resources: loading gives the prefab of a prefab file (see PrefabFile), or a blank placeholder asset of the asked type (for a prefab, an object with the script, kept out of the scene as PrefabFile keeps prefabs).
using System;

namespace UnityEngine
{
	public static class Resources
	{
		/// The prefab of the path's prefab file, else a blank placeholder.
		public static ResourceRequest LoadAsync<T>(string path) where T : Object
		{
			return new ResourceRequest { asset = Placeholder(typeof(T), path), isDone = true };
		}

		static Object Placeholder(Type type, string path)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			string prefabFile = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) ? PrefabFile.FileFor(path) : null;
			if (prefabFile != null)
			{
				GameObject prefab = PrefabFile.Load(prefabFile, name);
				return type == typeof(Object) || type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				EngineHost.Suspend();
				try
				{
					GameObject go = new GameObject(name);
					go.transform.SetParentRaw(PrefabFile.Holder.transform);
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
