using System.Collections.Generic;
using UnityEngine;
using static SceneParts;

/// <summary>
/// What the developer tools' scenes hold besides the controller's own references, added to a
/// scene's root as it loads: the debug menu's row prefab (its title label, a collider taking the
/// tap that runs the row's action), the list test's row prefab and its button, the cone test's
/// centre and targets where its file places them, and the particle tester's add-layer button.
/// Prefabs are kept under the scene's inactive "prefabs" object, so their scripts do not run until
/// Instantiate copies them.
/// </summary>
public static class ToolScenes
{
	/// <summary>The test scenes' names (they have no SceneRegistry name).</summary>
	public const string ConeTestScene = "ConeTestScene";
	public const string ListTestScene = "ListTestScene";
	public const string ParticleTesterScene = "ParticleTesterScene";

	/// <summary>Adds what the scene's file holds; scenes of other areas get nothing.</summary>
	public static void AddContents(string sceneName, GameObject root, MonoBehaviour controller)
	{
		switch (sceneName)
		{
			case "DebugScene":
				// A row per debug action: the tap on the row runs it (DebugItem.OnClick).
				DebugItem item = Prefab<DebugItem>(root, ((DebugController)controller).table.listItemPrefab.gameObject, "DebugItem");
				item.gameObject.AddComponent<BoxCollider>();
				item.gameObject.AddComponent<UIDragCamera>();
				break;
			case ListTestScene:
				// Eight rows of the test item; the button scrolls back to the first row.
				ListTestController listTest = (ListTestController)controller;
				Prefab<TestItemController>(root, listTest.list.listItemPrefab.gameObject, "TestItem").gameObject.AddComponent<BoxCollider>();
				Wire(Child(root, "listTestButton"), controller, "ListTest");
				break;
			case ConeTestScene:
				// The cone's apex at the origin, pointing at the target along z; the second target
				// is inside the cone.
				ConeTestSceneController cone = (ConeTestSceneController)controller;
				cone.objects = new List<GameObject>();
				cone.center.position = Vector3.zero;
				cone.target.position = new Vector3(0f, 0f, 5f);
				cone.target2.position = new Vector3(0f, 0f, 2f);
				break;
			case ParticleTesterScene:
				// The add-layer button, which the naming rule misses (OnAddLayer).
				Wire(((ParticleTesterController)controller).addLayerButton, controller, "OnAddLayer");
				break;
		}
	}

	// ---- Building blocks ----

	/// <summary>The child of that name (made when missing).</summary>
	private static GameObject Child(GameObject parent, string name)
	{
		Transform found = parent.transform.Find(name);
		if (found != null)
		{
			return found.gameObject;
		}
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
