// Stand-in for NGUI's EventDelegate: a script and the name of its method to call, as the inspector stores event handlers.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	[SerializeField]
	MonoBehaviour mTarget;

	[SerializeField]
	string mMethodName;

	Action mCachedCallback;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	/// The script whose method is called.
	public MonoBehaviour target
	{
		get { return mTarget; }
	}

	/// The name of the method called.
	public string methodName
	{
		get { return mMethodName; }
	}

	/// Calls the target's method (of any visibility, without parameters); false when there is nothing to call.
	public bool Execute()
	{
		if (mTarget == null || string.IsNullOrEmpty(mMethodName))
		{
			return false;
		}
		if (mCachedCallback == null || !ReferenceEquals(mCachedCallback.Target, mTarget))
		{
			mCachedCallback = null;
			for (Type t = mTarget.GetType(); t != null && mCachedCallback == null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null && m.ReturnType == typeof(void))
				{
					mCachedCallback = (Action)Delegate.CreateDelegate(typeof(Action), mTarget, m);
				}
			}
			if (mCachedCallback == null)
			{
				Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
				return false;
			}
		}
		mCachedCallback();
		return true;
	}

	/// Executes every delegate of the list, in order.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				del.Execute();
			}
		}
	}
}
