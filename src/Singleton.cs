using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the game's lasting managers: one instance per type, found in the loaded objects or
/// created on first use on its own GameObject, and kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (T)FindObjectOfType(typeof(T));
				if (_instance == null)
				{
					GameObject owner = new GameObject(typeof(T).Name);
					_instance = owner.AddComponent<T>();
				}
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	/// <summary>
	/// Creates the instance now (if it does not exist yet) instead of on first use.
	/// </summary>
	public static void Instantiate()
	{
		T created = instance;
	}

	/// <summary>
	/// Runs routine as a coroutine of this object, then action.
	/// </summary>
	protected void ExecuteAfterCoroutine(IEnumerator routine, Action action)
	{
		StartCoroutine(RunThen(routine, action));
	}

	private IEnumerator RunThen(IEnumerator routine, Action action)
	{
		yield return StartCoroutine(routine);
		action();
	}
}
