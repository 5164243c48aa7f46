using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

public class UiTests
{
	/// Where the game's managers (started by the scene moves) keep their files during the tests.
	static readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-ui-tests");

	/// Starts a test from an empty engine, with the test's data folder.
	static void ClearScene()
	{
		GameRun.ClearEngine();
		Directory.CreateDirectory(dataPath);
		EngineHost.SetDataPaths(dataPath, dataPath);
	}

	[Fact]
	public void ScrollableListLaysOutItemsAlongItsAxisAndRecyclesThemWhenScrolled()
	{
		ClearScene();
		GameObject panel = new GameObject("Panel");
		GameObject prefab = new GameObject("ItemPrefab");
		prefab.AddComponent<UIDragCamera>();
		prefab.transform.localPosition = new Vector3(3f, 0f, 1f);
		GameObject listObject = new GameObject("List");
		listObject.transform.parent = panel.transform;
		ScrollableList list = listObject.AddComponent<ScrollableList>();
		// A view of 4 items of size 1 (half height 2) over a list of 20.
		list.camera.orthographicSize = 2f;
		list.camera.aspect = 1f;
		list.listItemPrefab = prefab.transform;
		list.SetListItemSize(1f);
		list.SetListLength(20);
		Dictionary<int, Transform> configured = new Dictionary<int, Transform>();
		list.SetConfigureInstanceDelegate((item, index) => configured[index] = item);

		RunFrames(1);

		// The view [2, -2] plus two items below it: items 0..3, centred at -(i + 0.5) along y, siblings of the list.
		Assert.Equal(new[] { -0.5f, -1.5f, -2.5f, -3.5f }, list.GetListItemInstances().Select(t => t.localPosition.y).ToArray());
		Assert.Equal(new[] { 0, 1, 2, 3 }, configured.Keys.OrderBy(i => i).ToArray());
		Transform first = list.GetListItemInstances()[0];
		Assert.Same(panel.transform, first.parent);
		Assert.Equal(3f, first.localPosition.x);
		Assert.Same(list, first.GetComponent<UIDragCamera>().draggableCamera);

		list.GotoListItem(10);
		RunFrames(2);

		// Centred on item 10 (view [-8.5, -12.5]): one item above and two below are kept, 7..14, the first four reused.
		Assert.Equal(-10.5f, list.GetPosition());
		List<Transform> shown = list.GetListItemInstances();
		Assert.Equal(Enumerable.Range(7, 8).Select(i => -i - 0.5f).ToArray(), shown.Select(t => t.localPosition.y).ToArray());
		Assert.Equal(1 + 8, panel.transform.childCount);
		Transform[] lowest = { shown[5], shown[6], shown[7] };

		// A drag moves the view along the list's axis only: 3 items up, to -7.5 (view [-5.5, -9.5]).
		list.Drag(new Vector2(5f, -3f));
		RunFrames(1);

		Assert.Equal(0f, listObject.transform.localPosition.x);
		Assert.Equal(-7.5f, list.GetPosition());
		shown = list.GetListItemInstances();
		Assert.Equal(Enumerable.Range(4, 8).Select(i => -i - 0.5f).ToArray(), shown.Select(t => t.localPosition.y).ToArray());
		// Items 12..14 left the window at the bottom and came back as 6, 5, 4 (last recycled first).
		Assert.Same(lowest[2], configured[6]);
		Assert.Same(lowest[1], configured[5]);
		Assert.Same(lowest[0], configured[4]);
		Assert.Equal(1 + 8, panel.transform.childCount);
	}

	[Fact]
	public void ColorTweenEffectPulsesTheAdditiveColourToAThirdOfItsTargetAndBack()
	{
		ClearScene();
		// An enemy whose 3D asset has two skinned meshes with an additive colour.
		GameObject asset = new GameObject("Asset");
		GameObject model = new GameObject("Model");
		model.transform.parent = asset.transform;
		model.AddComponent<Animator>();
		List<Material> materials = new List<Material>();
		for (int i = 0; i < 2; i++)
		{
			GameObject meshObject = new GameObject("Mesh" + i);
			meshObject.transform.parent = model.transform;
			Material material = meshObject.AddComponent<SkinnedMeshRenderer>().material;
			material.SetColor("_AdditiveColor", Color.black);
			materials.Add(material);
		}
		Character3DAssetController assetController = (Character3DAssetController)EngineHost.AddFilledComponent(asset, typeof(Character3DAssetController));
		GameObject enemy = new GameObject("Enemy");
		enemy.SetActive(false);
		EnemyEntity entity = enemy.AddComponent<EnemyEntity>();
		entity.assetController = assetController;

		ColorTweenEffect effect = new GameObject("Effect").AddComponent<ColorTweenEffect>();
		effect.characterEntity = entity;
		effect.targetColor = new Color(0.9f, 0.6f, 0.3f, 0.6f);
		Color peak = new Color(0.3f, 0.2f, 0.1f, 0.2f);
		float start = Time.time;
		List<float> times = new List<float>();
		List<Color> colours = new List<Color>();
		while (Time.time - start < 0.6f + 2.5f * EngineHost.frameStep)
		{
			EngineHost.RunFrame();
			times.Add(Time.time - start);
			colours.Add(materials[0].GetColor("_AdditiveColor"));
			Assert.Equal(colours[colours.Count - 1], materials[1].GetColor("_AdditiveColor"));
		}

		// Up for 0.3 s (red rising, alpha falling from 1), the top at a third of the target, then back down.
		int top = colours.FindIndex(c => c.r == colours.Max(x => x.r));
		Assert.InRange(times[top], 0.3f - 0.001f, 0.3f + EngineHost.frameStep + 0.001f);
		AssertClose(peak, colours[top]);
		Assert.InRange(colours[0].r, 0.001f, peak.r - 0.001f);
		for (int i = 1; i <= top; i++)
		{
			Assert.True(colours[i].r > colours[i - 1].r && colours[i].a < colours[i - 1].a, "rising at frame " + i);
		}
		int back = times.FindIndex(t => t >= times[top] + 0.3f - 0.001f);
		for (int i = top + 1; i <= back; i++)
		{
			Assert.True(colours[i].r < colours[i - 1].r, "falling at frame " + i);
		}
		AssertClose(Color.black, colours[back]);

		// Removing the effect stops the pulse and clears the colour.
		UnityEngine.Object.Destroy(effect);
		RunFrames(5);
		AssertClose(Color.black, materials[0].GetColor("_AdditiveColor"));
		AssertClose(Color.black, materials[1].GetColor("_AdditiveColor"));
	}

	/// Runs frames until the current scene move (if any) has finished its transition in.
	static void FinishTransition()
	{
		Assert.True(RunFramesUntil(() => !SceneTransitionManager.isInTransition), "the scene move never finished");
	}

	static void PushScene(SceneRegistry scene, SceneModel model = null)
	{
		SceneTransitionManager.PushToScene(scene, model);
		FinishTransition();
	}

	[Fact]
	public void PopupShowsItsModelAndItsButtonRunsTheActionAndClosesIt()
	{
		ClearScene();
		SceneTable.Install();
		GameObject screen = new GameObject("Screen");
		int actionRuns = 0;
		PopupDataModel model = PopupDataModel.Ok("Title", "Message", () => actionRuns++);

		PopupManager.ShowPopup(model);
		RunFrames(2);

		// The popup scene is added on top: the screen under it stays.
		Assert.Equal(1, PopupManager.PopupCount);
		Assert.Same(model, PopupManager.CurrentPopupDM);
		Assert.True(screen != null);
		GameObject root = SceneRoot(SceneRegistry.PopUpScene);
		Assert.NotNull(root);
		PopUpSceneController popup = root.GetComponent<PopUpSceneController>();
		Assert.Same(model, popup.model);
		Assert.Equal("Title", popup.title.text);
		Assert.Equal("Message", popup.message.text);

		popup.OnRightButton();
		RunFrames(1);

		Assert.Equal(1, actionRuns);
		Assert.Equal(0, PopupManager.PopupCount);
		Assert.True(model._destroy);
		Assert.True(root == null && popup == null, "the popup's objects are destroyed");
		Assert.True(screen != null, "the screen under the popup stays");
	}

	[Fact]
	public void PushedSceneBecomesCurrentAndPopSceneReturnsToThePreviousOne()
	{
		ClearScene();
		SceneTable.Install();
		FinishTransition();
		PushScene(SceneRegistry.TrophyScene);
		SceneModel trophyModel = SceneTransitionManager.CurrentSceneDM;
		Assert.Equal(SceneRegistry.TrophyScene, trophyModel._scene);
		Assert.NotNull(SceneRoot(SceneRegistry.TrophyScene).GetComponent<TrophyController>());

		SceneModel collectionModel = new SceneModel();
		PushScene(SceneRegistry.EnemyCollectionScene, collectionModel);

		Assert.Same(collectionModel, SceneTransitionManager.CurrentSceneDM);
		Assert.Equal(SceneRegistry.EnemyCollectionScene, collectionModel._scene);
		Assert.Same(trophyModel, collectionModel._previous);
		Assert.Equal("EnemyCollectionScene", EngineHost.currentScene);
		Assert.NotNull(SceneRoot(SceneRegistry.EnemyCollectionScene).GetComponent<EnemyCollectionController>());
		Assert.Null(SceneRoot(SceneRegistry.TrophyScene));

		Assert.True(SceneTransitionManager.PopScene());
		FinishTransition();

		Assert.Same(trophyModel, SceneTransitionManager.CurrentSceneDM);
		Assert.Equal("TrophyScene", EngineHost.currentScene);
		Assert.NotNull(SceneRoot(SceneRegistry.TrophyScene).GetComponent<TrophyController>());
		Assert.Null(SceneRoot(SceneRegistry.EnemyCollectionScene));
	}

	[Fact]
	public void BackButtonReturnsToThePreviousSceneOnClickAndOnEscape()
	{
		ClearScene();
		SceneTable.Install();
		FinishTransition();
		PushScene(SceneRegistry.TrophyScene);
		SceneModel trophyModel = SceneTransitionManager.CurrentSceneDM;
		// A click within 0.75 s of the game's start (the last accepted one) would be dropped.
		RunFramesUntil(() => Time.time > 1f);

		for (int i = 0; i < 2; i++)
		{
			PushScene(SceneRegistry.EnemyCollectionScene);
			GameObject button = new GameObject("BackButton");
			button.transform.parent = SceneRoot(SceneRegistry.EnemyCollectionScene).transform;
			button.AddComponent<BackButton>();
			RunFrames(1);

			if (i == 0)
			{
				Assert.True(UICamera.Click(button));
			}
			else
			{
				Input.SetKey(KeyCode.Escape, true);
				RunFrames(1);
				Input.SetKey(KeyCode.Escape, false);
			}
			FinishTransition();

			Assert.Same(trophyModel, SceneTransitionManager.CurrentSceneDM);
			Assert.NotNull(SceneRoot(SceneRegistry.TrophyScene));
			Assert.True(button == null, "the back button left with its scene");
		}
	}

	static void AssertClose(Color expected, Color actual)
	{
		Assert.True(Mathf.Abs(expected.r - actual.r) < 1e-4f && Mathf.Abs(expected.g - actual.g) < 1e-4f
			&& Mathf.Abs(expected.b - actual.b) < 1e-4f && Mathf.Abs(expected.a - actual.a) < 1e-4f,
			"expected " + expected + ", got " + actual);
	}
}
