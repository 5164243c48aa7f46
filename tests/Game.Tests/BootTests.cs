using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

public class BootTests : GameTest
{
	/// Starts each test from an empty engine: no objects at all (the kept managers too), no popups, no data
	/// model copy in the persistent data, and the game's streaming assets with serverUrl naming this test's port.
	public BootTests() : base("game-boot-tests")
	{
	}

	static InitializationManager.State BootState
	{
		get { return Singleton<InitializationManager>.instance.CurrentState; }
	}

	/// Plays the game from the splash scene, as the player does, until it is online.
	void Boot()
	{
		StartServer(false);
		LoadSplash();
		Assert.True(RunFramesUntil(() => BootState == InitializationManager.State.OnlineReady), "the boot never reached OnlineReady");
	}

	/// Runs action with the game's error log (the engine's error stream) captured; returns what it wrote.
	static string CaptureErrors(Action action)
	{
		TextWriter original = Console.Error;
		StringWriter captured = new StringWriter();
		Console.SetError(TextWriter.Synchronized(captured));
		try
		{
			action();
		}
		finally
		{
			Console.SetError(original);
		}
		return captured.ToString();
	}

	[Fact]
	public void SplashBootsSignsInAndConnectsWithTheServersProfile()
	{
		Boot();

		Assert.Equal(SessionManager.ConnectedState.Connected, Singleton<SessionManager>.instance.connectedState);
		BasicUserData user = Singleton<UserProfileManager>.instance.userProfile.basicUserData;
		Assert.Equal(server.Account.Profile.basicUserData._id, user._id);
		Assert.Equal(server.Account.Profile.basicUserData.name, user.name);
		Assert.Equal(ForceSide.NEUTRAL, user.currentForceSide);
		Assert.NotNull(ClientDataModel.current);
		Assert.Equal(server.DataModelHash, Singleton<InitializationManager>.instance.dataModelHash);
		// The splash routes on: a new player goes to the tutorial's first battle.
		Assert.True(RunFramesUntil(() => EngineHost.currentScene == SceneRegistry.BattleScene.ToString()), "the splash never routed on");
		Assert.Equal("TUTORIA01", ((MiniGameSceneController.Model)SceneTransitionManager.CurrentSceneDM).missionId);
	}

	[Fact]
	public void ErrorsReachHandleErrorRequestsAndFatalOnErrorRequestsShowARetryPopupInstead()
	{
		Boot();
		SessionManager session = Singleton<SessionManager>.instance;
		string name = Singleton<UserProfileManager>.instance.userProfile.basicUserData.name;

		// HandleError: the server refuses the name and the handler gets the Error.
		Error refused = null;
		bool answered = false;
		session.ChangeName("x", (error, response) =>
		{
			answered = true;
			refused = error;
		});
		Assert.True(RunFramesUntil(() => answered));
		Assert.Equal(ErrorCode.IncorrectNameLength, refused.code);
		Assert.Equal(0, PopupManager.PopupCount);
		Assert.Equal(name, server.Account.Profile.basicUserData.name);

		// FatalOnError, the server gone: no call back, the network-error popup whose button resends it.
		server.Dispose();
		SocialGetInboxResponse inbox = null;
		session.GetInbox(0, response => inbox = response);
		Assert.True(RunFramesUntil(() => PopupManager.PopupCount == 1), "no popup");
		Assert.Equal(PopupDataModel.NetworkError(null).message, PopupManager.CurrentPopupDM.message);
		Assert.Null(inbox);

		// The server back (a new one: the session has expired), the retry signs in again and resends it.
		StartServer(false);
		EngineHost.GetRootObjects().First(go => go.name == SceneRegistry.PopUpScene.ToString()).GetComponent<PopUpSceneController>().OnRightButton();
		Assert.True(RunFramesUntil(() => inbox != null || PopupManager.PopupCount > 0));
		Assert.NotNull(inbox);

		// FatalOnError, refused: no call back, the out-of-sync popup whose button starts again.
		bool bought = false;
		session.BuyItem("no-such-pack", response => bought = true);
		Assert.True(RunFramesUntil(() => PopupManager.PopupCount == 1), "no popup");
		Assert.Equal(PopupDataModel.OutOfSync(null).message, PopupManager.CurrentPopupDM.message);
		Assert.False(bought);
	}

	[Fact]
	public void WithNoServerTheStartShowsTheShippedTextsInAOneButtonRetryPopupThatConnectsOnceTheServerIsUp()
	{
		LoadSplash();
		// The token request's error (OK), then the connection's: the data model is not read yet.
		ConfirmPopup(SceneRegistry.PopUpScene);
		PopUpSceneController retry = WaitForPopup(SceneRegistry.PopUpScene).GetComponent<PopUpSceneController>();
		Assert.Equal(new[] { "Connection error", "The server could not be reached.", "Retry" }, new[] { retry.title.text, retry.message.text, retry.rightLabel.text });
		Assert.False(retry.leftButton.activeSelf);
		Assert.False(retry.dismissButton.activeSelf);

		StartServer(false);
		Click(retry.rightButton);
		Assert.True(RunFramesUntil(() => BootState == InitializationManager.State.OnlineReady), "the retry never connected");
	}

	[Fact]
	public void DamagedDataModelFileIsReportedDiscardedAndNotUsed()
	{
		ClientDataModel before = ClientDataModel.current;
		string shippedFile = Path.Combine(Application.streamingAssetsPath, "DataModel", "DataModel.bin");
		string dynamicFile = Path.Combine(Application.persistentDataPath, "DataModel.bin");
		StartServer(false);
		byte[] valid = server.DataModelFile;
		// Garbage: its header can't be read, so the boot stops before BootReady. Truncated (the server's
		// own file, so its header matches the server's and nothing is downloaded): the header reads, the
		// boot gets to BootReady and signs in, the model does not read, so it never gets online.
		var cases = new[]
		{
			(file: new byte[] { 0x0b, 0x00, 0x01, 0x00, 0x00, 0x00, 0x10, 0x41 }, reached: InitializationManager.State.None, report: "Error connecting to DataModel"),
			(file: valid[..(valid.Length / 2)], reached: InitializationManager.State.BootReady, report: "Error deserializing Thrift data model file"),
		};
		foreach (var damaged in cases)
		{
			ClearEngine();
			File.WriteAllBytes(shippedFile, damaged.file);
			SceneTable.Install();
			string errors = CaptureErrors(() =>
			{
				EngineHost.LoadScene(SceneRegistry.SplashScene.ToString());
				for (int i = 0; i < 300; i++)
				{
					EngineHost.RunFrame();
				}
			});

			Assert.Equal(damaged.reached, BootState);
			Assert.Contains(damaged.report, errors);
			Assert.False(File.Exists(dynamicFile), "the damaged copy is discarded");
			Assert.Same(before, ClientDataModel.current);
		}
	}
}
