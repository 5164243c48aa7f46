using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the disposable singletons alive in the current scene, by type name, so a scene can
/// destroy them all before the next one (see DisposableSingleton).
/// </summary>
public static class SingletonManager
{
	public static Dictionary<string, Object> disposableSingletons = new Dictionary<string, Object>();

	public static void AddDisposableSingleton(string key, Object singleton)
	{
		disposableSingletons[key] = singleton;
	}

	/// <summary>
	/// Destroys the singleton registered under key (its whole GameObject) and forgets it.
	/// </summary>
	public static void RemoveDisposableSingleton(string key)
	{
		Object singleton;
		if (!disposableSingletons.TryGetValue(key, out singleton))
		{
			return;
		}
		disposableSingletons.Remove(key);
		Component component = singleton as Component;
		if (component != null)
		{
			Object.Destroy(component.gameObject);
		}
		else if (singleton != null)
		{
			Object.Destroy(singleton);
		}
	}

	/// <summary>
	/// Called by a disposable singleton as it is destroyed: drops its entry if it still is the one registered.
	/// </summary>
	public static void Forget(string key, Object singleton)
	{
		Object registered;
		if (disposableSingletons.TryGetValue(key, out registered) && ReferenceEquals(registered, singleton))
		{
			disposableSingletons.Remove(key);
		}
	}
}
