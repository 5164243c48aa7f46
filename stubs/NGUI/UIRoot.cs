// Stand-in for NGUI's UIRoot: the top of a UI hierarchy; Broadcast sends a message to every object under every root.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	static readonly List<UIRoot> list = new List<UIRoot>();

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	/// Calls the named method on the scripts of every active object under each root.
	public static void Broadcast(string funcName)
	{
		foreach (UIRoot root in list.ToArray())
		{
			if (root != null)
			{
				SendDown(root.transform, funcName);
			}
		}
	}

	static void SendDown(Transform t, string funcName)
	{
		if (!t.gameObject.activeInHierarchy)
		{
			return;
		}
		t.gameObject.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		for (int i = 0; i < t.childCount; i++)
		{
			SendDown(t.GetChild(i), funcName);
		}
	}
}
