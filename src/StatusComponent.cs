/*
 * Base for components that act on a Status, holding the back-reference and an overridable Init
 * hook.
 */
using UnityEngine;

public class StatusComponent : MonoBehaviour
{
	public Status status;

	public virtual void Init()
	{
	}
}
