using UnityEngine;

/// <summary>
/// Base of the managers that belong to one scene: the scene's instance of the type, found when
/// first asked for and registered with SingletonManager so the scene can dispose of it. Outside a
/// scene that has one, instance is null. It is forgotten when destroyed (a scene load destroys it
/// with the scene).
/// </summary>
public class DisposableSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (T)FindObjectOfType(typeof(T));
				if (_instance != null)
				{
					SingletonManager.AddDisposableSingleton(Key, _instance);
				}
			}
			return _instance;
		}
	}

	private static string Key
	{
		get { return typeof(T).FullName; }
	}

	protected virtual void OnDestroy()
	{
		if (ReferenceEquals(_instance, this))
		{
			_instance = null;
			SingletonManager.Forget(Key, this);
		}
	}
}
