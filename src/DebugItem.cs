/*
 * Table row that runs its assigned action when clicked, if one is set.
 */
using UnityEngine;
using System;

public class DebugItem : MonoBehaviour 
{
	public UILabel titleLabel;
	public Action onClickAction;

	public void OnClick()
	{
		if(onClickAction!=null)
		{
			onClickAction();
		}
	}

	
}
