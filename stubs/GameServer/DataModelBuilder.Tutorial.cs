// Stand-in for the game server's data model: the tutorial's texts (its dialogs, one per step the player acts on, and its skip popup) and two dynamic tutorials.
namespace GameServer
{
	public static partial class DataModelBuilder
	{
		/// <summary>The dynamic tutorial the scouts' first wave shows (a mission no tutorial or test plays before).</summary>
		public const string ScoutsTutorialId = "DT_SCOUTS";

		private static void AddTutorial(ClientDataModel model)
		{
			// A dynamic tutorial pops up as the first wave of its mission (on either side) shows: its pages, one
			// after another; once viewed, never again.
			model.dynamicTutorialsDM[ScoutsTutorialId] = new DynamicTutorialsDM
			{
				id = ScoutsTutorialId,
				groupKey = "WAVES",
				lightside_missionId = "C01W02M01",
				lightside_waveId = "C01W02M01_W1",
				darkside_missionId = "C01W02M01",
				darkside_waveId = "C01W02M01_W1",
				popups = new[]
				{
					new AssetBundleDataDM { assetName = "DynamicTutorials/Scouts1", bundleId = UiBundle },
					new AssetBundleDataDM { assetName = "DynamicTutorials/Scouts2", bundleId = UiBundle },
				},
			};

			// The hint as the first planet's last open mission is won while the next planet still needs stars.
			model.dynamicTutorialsDM["DT_PlanetFinished"] = new DynamicTutorialsDM
			{
				id = "DT_PlanetFinished",
				groupKey = "PLANETS",
				popups = new[] { new AssetBundleDataDM { assetName = "DynamicTutorials/PlanetFinished", bundleId = UiBundle } },
			};

			// key, English, Spanish, French, Italian, German
			Texts(model.localizationsDM,
				"MissionA_TapTowerSlot1_Message", "Tap the marked spot to build there.", "Toca el punto marcado para construir.", "Touchez l'emplacement marqué pour construire.", "Tocca il punto segnato per costruire.", "Tippe auf die markierte Stelle, um dort zu bauen.",
				"MissionA_BuildRangedTower1_Message", "Choose the ranged tower.", "Elige la torre de alcance.", "Choisissez la tour à distance.", "Scegli la torre a distanza.", "Wähle den Fernkampfturm.",
				"MissionA_ConfirmBuildRangedTower1_Message", "Tap again to build it.", "Toca otra vez para construirla.", "Touchez encore pour la construire.", "Tocca di nuovo per costruirla.", "Tippe erneut, um ihn zu bauen.",
				"MissionA_TapTowerSlot2_Message", "Now tap the second spot.", "Ahora toca el segundo punto.", "Touchez maintenant le second emplacement.", "Ora tocca il secondo punto.", "Tippe jetzt auf die zweite Stelle.",
				"MissionA_BuildRangedTower2_Message", "Choose the ranged tower again.", "Elige otra vez la torre de alcance.", "Choisissez encore la tour à distance.", "Scegli di nuovo la torre a distanza.", "Wähle wieder den Fernkampfturm.",
				"MissionA_ConfirmBuildRangedTower2_Message", "Tap again to build it.", "Toca otra vez para construirla.", "Touchez encore pour la construire.", "Tocca di nuovo per costruirla.", "Tippe erneut, um ihn zu bauen.",
				"MissionA_TapFirstWave_Message", "Tap the marker to call the first wave.", "Toca el marcador para llamar a la primera oleada.", "Touchez le marqueur pour appeler la première vague.", "Tocca il segnale per chiamare la prima ondata.", "Tippe auf die Markierung, um die erste Welle zu rufen.",
				"MissionA_ConfirmTapFirstWave_Message", "Tap again to call it.", "Toca otra vez para llamarla.", "Touchez encore pour l'appeler.", "Tocca di nuovo per chiamarla.", "Tippe erneut, um sie zu rufen.",
				"MissionA_SelectRangeTower1_Message", "Tap your first tower.", "Toca tu primera torre.", "Touchez votre première tour.", "Tocca la tua prima torre.", "Tippe auf deinen ersten Turm.",
				"MissionA_SellRangeTower_Message", "Sell it to free the spot.", "Véndela para liberar el punto.", "Vendez-la pour libérer l'emplacement.", "Vendila per liberare il punto.", "Verkaufe ihn, um die Stelle freizumachen.",
				"MissionA_ConfirmSellRangeTower_Message", "Tap again to sell it.", "Toca otra vez para venderla.", "Touchez encore pour la vendre.", "Tocca di nuovo per venderla.", "Tippe erneut, um ihn zu verkaufen.",
				"MissionA_TapTowerSlot3_Message", "Tap the free spot.", "Toca el punto libre.", "Touchez l'emplacement libre.", "Tocca il punto libero.", "Tippe auf die freie Stelle.",
				"MissionA_BuildMeleeTower_Message", "Choose the barracks: its troopers block the road.", "Elige el cuartel: sus soldados cierran el camino.", "Choisissez la caserne : ses soldats bloquent la route.", "Scegli la caserma: i suoi soldati bloccano la strada.", "Wähle die Kaserne: Ihre Soldaten sperren den Weg.",
				"MissionA_ConfirmBuildMeleeTower_Message", "Tap again to build it.", "Toca otra vez para construirlo.", "Touchez encore pour la construire.", "Tocca di nuovo per costruirla.", "Tippe erneut, um sie zu bauen.",
				"MissionA_UseSupportCard_Message", "Too many! Open your support cards.", "¡Son demasiados! Abre tus cartas de apoyo.", "Trop nombreux ! Ouvrez vos cartes de soutien.", "Sono troppi! Apri le tue carte di supporto.", "Zu viele! Öffne deine Unterstützungskarten.",
				"MissionA_ConfirmUseSupportCard_Message", "Tap the bombardment to use it.", "Toca el bombardeo para usarlo.", "Touchez le bombardement pour l'utiliser.", "Tocca il bombardamento per usarlo.", "Tippe auf das Bombardement, um es einzusetzen.",
				"UI_MissionA_SecondWaveFinishedSpawning_Message", "Well done. A bigger wave is coming.", "Bien hecho. Llega una oleada mayor.", "Bien joué. Une vague plus grande arrive.", "Ben fatto. Arriva un'ondata più grande.", "Gut gemacht. Eine größere Welle kommt.",
				"UI_MissionA_SecondWaveFinishedSpawning_ContinueButton", "Ready", "Listo", "Prêt", "Pronto", "Bereit",
				"UI_MissionA_MissionComplete_Message", "The road is safe. Mission complete!", "El camino es seguro. ¡Misión cumplida!", "La route est sûre. Mission accomplie !", "La strada è sicura. Missione compiuta!", "Der Weg ist sicher. Mission erfüllt!",
				"UI_MissionA_MissionComplete_ContinueButton", "Continue", "Continuar", "Continuer", "Continua", "Weiter",
				"MissionB_PrepareDefenses_Message", "Build four towers before the enemy comes.", "Construye cuatro torres antes de que llegue el enemigo.", "Construisez quatre tours avant l'arrivée de l'ennemi.", "Costruisci quattro torri prima che arrivi il nemico.", "Baue vier Türme, bevor der Feind kommt.",
				"MissionB_TapFirstWave_Message", "Tap the marker to call the wave.", "Toca el marcador para llamar a la oleada.", "Touchez le marqueur pour appeler la vague.", "Tocca il segnale per chiamare l'ondata.", "Tippe auf die Markierung, um die Welle zu rufen.",
				"MissionB_ConfirmTapFirstWave_Message", "Tap again to call it.", "Toca otra vez para llamarla.", "Touchez encore pour l'appeler.", "Tocca di nuovo per chiamarla.", "Tippe erneut, um sie zu rufen.",
				"MissionB_SelectHero_Message", "Tap your hero to select it.", "Toca a tu héroe para elegirlo.", "Touchez votre héros pour le choisir.", "Tocca il tuo eroe per selezionarlo.", "Tippe auf deinen Helden, um ihn zu wählen.",
				"MissionB_MoveHero_Message", "Tap the marked place to send your hero there.", "Toca el lugar marcado para enviar allí a tu héroe.", "Touchez le lieu marqué pour y envoyer votre héros.", "Tocca il luogo segnato per mandarci il tuo eroe.", "Tippe auf den markierten Ort, um deinen Helden dorthin zu schicken.",
				"MissionB_PointSkillBar_Message", "Your hero's skill charges as it fights.", "La habilidad de tu héroe se carga al luchar.", "La compétence de votre héros se charge en combattant.", "L'abilità del tuo eroe si carica combattendo.", "Die Fähigkeit deines Helden lädt sich im Kampf auf.",
				"MissionB_ActivateSkill_Message", "The skill is ready: tap the hero's icon.", "La habilidad está lista: toca el icono del héroe.", "La compétence est prête : touchez l'icône du héros.", "L'abilità è pronta: tocca l'icona dell'eroe.", "Die Fähigkeit ist bereit: Tippe auf das Heldensymbol.",
				"MissionB_SpawnMoreHeroes_Message", "Reinforcements! Lead all your heroes.", "¡Refuerzos! Dirige a todos tus héroes.", "Des renforts ! Menez tous vos héros.", "Rinforzi! Guida tutti i tuoi eroi.", "Verstärkung! Führe alle deine Helden.",
				"UI_MissionB_SpawnHero_Message", "A hero has landed to help you.", "Un héroe ha aterrizado para ayudarte.", "Un héros a atterri pour vous aider.", "Un eroe è atterrato per aiutarti.", "Ein Held ist gelandet, um dir zu helfen.",
				"UI_MissionB_SpawnHero_ContinueButton", "Continue", "Continuar", "Continuer", "Continua", "Weiter",
				"Tutorial_SkipTutorialTitle", "Skip the training?", "¿Saltar el entrenamiento?", "Passer l'entraînement ?", "Saltare l'addestramento?", "Training überspringen?",
				"Tutorial_SkipTutorialMessage", "You can go straight to choosing your name.", "Puedes pasar directamente a elegir tu nombre.", "Vous pouvez passer directement au choix de votre nom.", "Puoi passare subito a scegliere il tuo nome.", "Du kannst direkt deinen Namen wählen.",
				"SkipTutorial_Resume", "Resume", "Seguir", "Reprendre", "Riprendi", "Fortsetzen",
				"SkipTutorial_Skip", "Skip", "Saltar", "Passer", "Salta", "Überspringen");
		}
	}
}
