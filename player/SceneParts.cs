using UnityEngine;

/// <summary>
/// The building blocks the scene contents (the *Scenes classes) make their objects with.
/// </summary>
public static class SceneParts
{
	/// <summary>The state an animator of a scene rests in.</summary>
	public const string Idle = "idle";

	/// <summary>
	/// A panel's animator: it rests in its idle state; each trigger plays its state (a second) and
	/// goes back to idle.
	/// </summary>
	public static RuntimeAnimatorController Panel(params string[] triggers)
	{
		RuntimeAnimatorController animator = new RuntimeAnimatorController();
		RuntimeAnimatorController.Layer layer = new RuntimeAnimatorController.Layer { name = "Base Layer" };
		layer.states.Add(new RuntimeAnimatorController.State { name = Idle, loop = true });
		foreach (string trigger in triggers)
		{
			layer.states.Add(new RuntimeAnimatorController.State { name = trigger, condition = trigger, length = 1f });
		}
		animator.layers.Add(layer);
		return animator;
	}

	/// <summary>The child of that name (made when missing).</summary>
	public static GameObject Child(GameObject parent, string name)
	{
		Transform found = parent.transform.Find(name);
		if (found != null)
		{
			return found.gameObject;
		}
		GameObject child = new GameObject(name);
		child.layer = parent.layer;
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>A script as the scene holds it: its references filled with placeholders.</summary>
	public static T Add<T>(GameObject go) where T : Component
	{
		return (T)EngineHost.AddFilledComponent(go, typeof(T));
	}

	/// <summary>
	/// Makes the placeholder of a prefab reference the prefab: named, moved under the scene's
	/// inactive prefab holder, with its script (the one it holds, else added).
	/// </summary>
	public static T Prefab<T>(GameObject root, GameObject placeholder, string name) where T : Component
	{
		GameObject holder = Child(root, "prefabs");
		holder.SetActive(false);
		placeholder.name = name;
		placeholder.transform.parent = holder.transform;
		return placeholder.GetComponent<T>() ?? Add<T>(placeholder);
	}

	/// <summary>
	/// A ranking row: the player's labels, picture and backgrounds inside the row's root (which the
	/// promotion divider hides), the name label showing the name given.
	/// </summary>
	public static void RankRow(UserListItemController row)
	{
		UserListItemController.RankData data = row.userRankData;
		foreach (GameObject part in new[] { data.userNameLabel.gameObject, data.userRankPosition.gameObject, data.userRankLevel.gameObject, data.userScore.gameObject,
			data.userPicture.gameObject, data.normalBackground, data.userBackground, data.userCounterAnimator, data.firstPositionsGo })
		{
			part.transform.parent = data.root.transform;
		}
		data.userNameLabel.text = "{0}";
	}

	/// <summary>A timer shows the time left on its own label.</summary>
	public static void Label(TimerController timer)
	{
		timer.label = timer.label ?? timer.gameObject.AddComponent<UILabel>();
	}

	/// <summary>A button on the object whose click calls the script's handler.</summary>
	public static void Wire(GameObject go, MonoBehaviour target, string handler)
	{
		UIButton button = go.GetComponent<UIButton>() ?? go.AddComponent<UIButton>();
		button.onClick.Add(new EventDelegate(target, handler));
	}
}
