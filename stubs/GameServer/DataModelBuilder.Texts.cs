// Stand-in for the game server's data model: the texts of the small world in English, Spanish, French, Italian and German.
using System.Collections.Generic;

namespace GameServer
{
	public static partial class DataModelBuilder
	{
		private static void AddTexts(ClientDataModel model)
		{
			// key, English, Spanish, French, Italian, German
			Texts(model.explorationLocalizationDM,
				"C01W01_name", "Outpost Verdan", "Puesto Verdan", "Avant-poste Verdan", "Avamposto Verdan", "Außenposten Verdan",
				"C01W01_description", "A quiet farming world on the frontier.", "Un tranquilo mundo agrícola en la frontera.", "Un paisible monde agricole à la frontière.", "Un tranquillo mondo agricolo sulla frontiera.", "Eine ruhige Agrarwelt an der Grenze.",
				"TUTORIAL_name", "Training Grounds", "Campo de entrenamiento", "Terrain d'entraînement", "Campo di addestramento", "Übungsgelände",
				"TUTORIAL_description", "Learn to defend.", "Aprende a defender.", "Apprenez à défendre.", "Impara a difendere.", "Lerne zu verteidigen.",
				"TUTORIA01_name", "First Line", "Primera línea", "Première ligne", "Prima linea", "Erste Linie",
				"TUTORIA01_description", "Build towers to stop the troopers.", "Construye torres para detener a los soldados.", "Construisez des tours pour arrêter les soldats.", "Costruisci torri per fermare i soldati.", "Baue Türme, um die Soldaten aufzuhalten.",
				"TUTORIA02_name", "Heroes Arrive", "Llegan los héroes", "Les héros arrivent", "Arrivano gli eroi", "Die Helden kommen",
				"TUTORIA02_description", "Lead a hero into battle.", "Lleva a un héroe a la batalla.", "Menez un héros au combat.", "Guida un eroe in battaglia.", "Führe einen Helden in die Schlacht.",
				"C01W01M01_name", "The Landing", "El aterrizaje", "L'atterrissage", "L'atterraggio", "Die Landung",
				"C01W01M01_description", "Hold the landing field.", "Defiende el campo de aterrizaje.", "Tenez le terrain d'atterrissage.", "Difendi il campo di atterraggio.", "Halte das Landefeld.",
				"C01W01M02_name", "Two Roads", "Dos caminos", "Deux routes", "Due strade", "Zwei Wege",
				"C01W01M02_description", "The enemy comes from two sides.", "El enemigo llega por dos lados.", "L'ennemi arrive de deux côtés.", "Il nemico arriva da due lati.", "Der Feind kommt von zwei Seiten.",
				"C01W01M03_name", "The Strider", "El zancudo", "L'arpenteur", "Il colosso", "Der Schreiter",
				"C01W01M03_description", "Stop the heavy strider.", "Detén al zancudo pesado.", "Arrêtez l'arpenteur lourd.", "Ferma il colosso pesante.", "Halte den schweren Schreiter auf.");

			Texts(model.heroLocalizationsDM,
				"HD0001_name", "Commander Vale", "Comandante Vale", "Commandante Vale", "Comandante Vale", "Kommandantin Vale",
				"HD0001_description", "A steady leader with a long-range rifle.", "Una líder firme con un rifle de largo alcance.", "Une chef solide au fusil à longue portée.", "Una guida salda con un fucile a lungo raggio.", "Eine ruhige Anführerin mit Langstreckengewehr.",
				"HD0001_attackDescription", "Ranged shots", "Disparos a distancia", "Tirs à distance", "Colpi a distanza", "Fernschüsse",
				"HD0002_name", "Scout Rynn", "Explorador Rynn", "Éclaireur Rynn", "Esploratore Rynn", "Späher Rynn",
				"HD0002_description", "Fast and fearless in close combat.", "Rápido y sin miedo en el cuerpo a cuerpo.", "Rapide et intrépide au corps à corps.", "Veloce e senza paura nel corpo a corpo.", "Schnell und furchtlos im Nahkampf.",
				"HD0002_attackDescription", "Melee strikes", "Golpes cuerpo a cuerpo", "Coups au corps à corps", "Colpi corpo a corpo", "Nahkampfschläge",
				"HD0003_name", "Engineer Tamsin", "Ingeniera Tamsin", "Ingénieure Tamsin", "Ingegnera Tamsin", "Ingenieurin Tamsin",
				"HD0003_description", "Turns scrap into firepower.", "Convierte chatarra en potencia de fuego.", "Transforme la ferraille en puissance de feu.", "Trasforma i rottami in potenza di fuoco.", "Macht aus Schrott Feuerkraft.",
				"HD0003_attackDescription", "Ranged shots", "Disparos a distancia", "Tirs à distance", "Colpi a distanza", "Fernschüsse",
				"HD0004_name", "Warden Kor", "Guardián Kor", "Gardien Kor", "Guardiano Kor", "Wächter Kor",
				"HD0004_description", "A heavy guard who never yields.", "Un guardia pesado que nunca cede.", "Un garde lourd qui ne cède jamais.", "Una guardia pesante che non cede mai.", "Ein schwerer Wächter, der nie weicht.",
				"HD0004_attackDescription", "Melee strikes", "Golpes cuerpo a cuerpo", "Coups au corps à corps", "Colpi corpo a corpo", "Nahkampfschläge",
				"HD0005_name", "Hunter Sable", "Cazadora Sable", "Chasseuse Sable", "Cacciatrice Sable", "Jägerin Sable",
				"HD0005_description", "Tracks her prey across any terrain.", "Rastrea a su presa en cualquier terreno.", "Traque sa proie sur tout terrain.", "Segue la preda su ogni terreno.", "Verfolgt ihre Beute in jedem Gelände.",
				"HD0005_attackDescription", "Ranged shots", "Disparos a distancia", "Tirs à distance", "Colpi a distanza", "Fernschüsse");

			Texts(model.towerLocalizationDM,
				"RANGE_base_name", "Laser Tower", "Torre láser", "Tour laser", "Torre laser", "Laserturm",
				"RANGE_base_description", "Shoots the nearest enemy.", "Dispara al enemigo más cercano.", "Tire sur l'ennemi le plus proche.", "Spara al nemico più vicino.", "Schießt auf den nächsten Feind.",
				"SPAWNER_base_name", "Barracks", "Cuartel", "Caserne", "Caserma", "Kaserne",
				"SPAWNER_base_description", "Sends troopers to block the road.", "Envía soldados para bloquear el camino.", "Envoie des soldats bloquer la route.", "Manda soldati a bloccare la strada.", "Schickt Soldaten, um den Weg zu blockieren.",
				"ARTILLERY_base_name", "Mortar", "Mortero", "Mortier", "Mortaio", "Mörser",
				"ARTILLERY_base_description", "Hits several enemies at once.", "Golpea a varios enemigos a la vez.", "Frappe plusieurs ennemis à la fois.", "Colpisce più nemici insieme.", "Trifft mehrere Feinde zugleich.",
				"TW_RANGE_1_name", "Laser Tower", "Torre láser", "Tour laser", "Torre laser", "Laserturm",
				"TW_RANGE_2_name", "Heavy Laser Tower", "Torre láser pesada", "Tour laser lourde", "Torre laser pesante", "Schwerer Laserturm",
				"TW_SPAWNER_1_name", "Barracks", "Cuartel", "Caserne", "Caserma", "Kaserne",
				"TW_SPAWNER_2_name", "Fortified Barracks", "Cuartel fortificado", "Caserne fortifiée", "Caserma fortificata", "Befestigte Kaserne",
				"TW_ARTILLERY_1_name", "Mortar", "Mortero", "Mortier", "Mortaio", "Mörser",
				"TW_ARTILLERY_2_name", "Heavy Mortar", "Mortero pesado", "Mortier lourd", "Mortaio pesante", "Schwerer Mörser",
				"SP_TROOPER_1_name", "Trooper", "Soldado", "Soldat", "Soldato", "Soldat",
				"SP_TROOPER_2_name", "Veteran Trooper", "Soldado veterano", "Soldat vétéran", "Soldato veterano", "Veteranensoldat");

			Texts(model.enemyLocalizationDM,
				"EN_TROOPER_name", "Trooper", "Soldado", "Soldat", "Soldato", "Soldat",
				"EN_TROOPER_shortName", "Trooper", "Soldado", "Soldat", "Soldato", "Soldat",
				"EN_TROOPER_description", "Weak alone, dangerous in numbers.", "Débil solo, peligroso en grupo.", "Faible seul, dangereux en nombre.", "Debole da solo, pericoloso in gruppo.", "Allein schwach, in Massen gefährlich.",
				"EN_ROBOT_name", "Battle Robot", "Robot de combate", "Robot de combat", "Robot da battaglia", "Kampfroboter",
				"EN_ROBOT_shortName", "Robot", "Robot", "Robot", "Robot", "Roboter",
				"EN_ROBOT_description", "Tough and slow.", "Resistente y lento.", "Résistant et lent.", "Resistente e lento.", "Zäh und langsam.",
				"EN_SCOUT_name", "Scout Flyer", "Volador explorador", "Éclaireur volant", "Esploratore volante", "Späherflieger",
				"EN_SCOUT_shortName", "Flyer", "Volador", "Volant", "Volante", "Flieger",
				"EN_SCOUT_description", "Flies fast over the road.", "Vuela rápido sobre el camino.", "Vole vite au-dessus de la route.", "Vola veloce sopra la strada.", "Fliegt schnell über den Weg.",
				"EN_STRIDER_name", "Heavy Strider", "Zancudo pesado", "Arpenteur lourd", "Colosso pesante", "Schwerer Schreiter",
				"EN_STRIDER_shortName", "Strider", "Zancudo", "Arpenteur", "Colosso", "Schreiter",
				"EN_STRIDER_description", "Armored and deadly.", "Blindado y letal.", "Blindé et mortel.", "Corazzato e letale.", "Gepanzert und tödlich.");

			Texts(model.heroActiveSkillsLocalizationDM,
				"SK_HERO_BLAST_name", "Blast", "Explosión", "Déflagration", "Esplosione", "Druckwelle",
				"SK_HERO_BLAST_description", "Damages every enemy around the hero.", "Daña a todos los enemigos alrededor del héroe.", "Blesse tous les ennemis autour du héros.", "Danneggia tutti i nemici intorno all'eroe.", "Schadet allen Feinden um den Helden.",
				"SK_HERO_BLAST_2_name", "Great Blast", "Gran explosión", "Grande déflagration", "Grande esplosione", "Große Druckwelle",
				"SK_HERO_BLAST_2_description", "Deals heavy damage to every enemy around the hero.", "Causa mucho daño a todos los enemigos alrededor del héroe.", "Inflige de lourds dégâts aux ennemis autour du héros.", "Infligge gravi danni ai nemici intorno all'eroe.", "Verursacht schweren Schaden bei allen Feinden um den Helden.",
				"SK_HERO_STUN_name", "Stunning Strike", "Golpe aturdidor", "Frappe étourdissante", "Colpo stordente", "Betäubender Schlag",
				"SK_HERO_STUN_description", "Hits and stuns the enemies around.", "Golpea y aturde a los enemigos cercanos.", "Frappe et étourdit les ennemis proches.", "Colpisce e stordisce i nemici vicini.", "Trifft und betäubt die Feinde ringsum.",
				"SK_CONS_BOMB_name", "Bombardment", "Bombardeo", "Bombardement", "Bombardamento", "Bombardement",
				"SK_CONS_BOMB_description", "Strikes where you tap.", "Golpea donde tocas.", "Frappe là où vous touchez.", "Colpisce dove tocchi.", "Schlägt dort ein, wo du tippst.",
				"SK_CONS_FREEZE_name", "Freeze", "Congelar", "Gel", "Congelamento", "Einfrieren",
				"SK_CONS_FREEZE_description", "Slows every enemy for a while.", "Ralentiza a todos los enemigos un rato.", "Ralentit tous les ennemis un moment.", "Rallenta tutti i nemici per un po'.", "Verlangsamt alle Feinde für eine Weile.");

			Texts(model.heroPassiveSkillsLocalizationDM,
				"SK_PASSIVE_CREDITS_name", "Supply Drop", "Suministros", "Ravitaillement", "Rifornimenti", "Nachschub",
				"SK_PASSIVE_CREDITS_description", "Start the mission with 100 more credits.", "Empieza la misión con 100 créditos más.", "Commencez la mission avec 100 crédits de plus.", "Inizia la missione con 100 crediti in più.", "Beginne die Mission mit 100 Credits mehr.",
				"SK_PASSIVE_XP_name", "Field Training", "Entrenamiento", "Entraînement", "Addestramento", "Ausbildung",
				"SK_PASSIVE_XP_description", "Earn 20% more experience.", "Gana un 20% más de experiencia.", "Gagnez 20 % d'expérience en plus.", "Ottieni il 20% di esperienza in più.", "Erhalte 20 % mehr Erfahrung.");

			Texts(model.relicLocalizationsDM,
				"RL_H_DMG_1_name", "Sharp Lens", "Lente afilada", "Lentille affûtée", "Lente affilata", "Scharfe Linse",
				"RL_H_DMG_1_description", "Hero damage +5%", "Daño del héroe +5%", "Dégâts du héros +5 %", "Danni dell'eroe +5%", "Heldenschaden +5 %",
				"RL_H_HP_1_name", "Light Armor", "Armadura ligera", "Armure légère", "Armatura leggera", "Leichte Rüstung",
				"RL_H_HP_1_description", "Hero health +10%", "Salud del héroe +10%", "Santé du héros +10 %", "Salute dell'eroe +10%", "Heldenleben +10 %",
				"RL_T_DMG_1_name", "Power Cell", "Célula de energía", "Cellule d'énergie", "Cella di energia", "Energiezelle",
				"RL_T_DMG_1_description", "Tower damage +5%", "Daño de torre +5%", "Dégâts des tours +5 %", "Danni delle torri +5%", "Turmschaden +5 %",
				"RL_T_ASPD_1_name", "Cooling Coil", "Bobina de refrigeración", "Serpentin de refroidissement", "Bobina di raffreddamento", "Kühlspule",
				"RL_T_ASPD_1_description", "Tower attack speed +5%", "Velocidad de ataque de torre +5%", "Vitesse d'attaque des tours +5 %", "Velocità d'attacco delle torri +5%", "Turmangriffstempo +5 %");

			Texts(model.storeLocalizationDM,
				"OFFER_BOMB_1_name", "1 Bombardment", "1 bombardeo", "1 bombardement", "1 bombardamento", "1 Bombardement",
				"OFFER_BOMB_5_name", "5 Bombardments", "5 bombardeos", "5 bombardements", "5 bombardamenti", "5 Bombardements",
				"OFFER_FREEZE_1_name", "1 Freeze", "1 congelación", "1 gel", "1 congelamento", "1 Einfrieren",
				"OFFER_FREEZE_5_name", "5 Freezes", "5 congelaciones", "5 gels", "5 congelamenti", "5 Einfrieren",
				"OFFER_ENERGY_5_name", "5 Energy", "5 de energía", "5 d'énergie", "5 di energia", "5 Energie",
				"OFFER_CREDITS_500_name", "500 Credits", "500 créditos", "500 crédits", "500 crediti", "500 Credits",
				"OFFER_CREDITS_1500_name", "1500 Credits", "1500 créditos", "1500 crédits", "1500 crediti", "1500 Credits",
				"GACHA_LIGHT_name", "Light Side Heroes", "Héroes del lado luminoso", "Héros du côté lumineux", "Eroi del lato chiaro", "Helden der hellen Seite",
				"GACHA_DARK_name", "Dark Side Heroes", "Héroes del lado oscuro", "Héros du côté obscur", "Eroi del lato oscuro", "Helden der dunklen Seite");

			Texts(model.localizationsDM,
				"Difficulty_1", "Normal", "Normal", "Normal", "Normale", "Normal",
				"Difficulty_2", "Hard", "Difícil", "Difficile", "Difficile", "Schwer",
				"Difficulty_3", "Elite", "Élite", "Élite", "Élite", "Elite",
				"WinLose_Win", "Victory!", "¡Victoria!", "Victoire !", "Vittoria!", "Sieg!",
				"WinLose_Lose", "Defeat", "Derrota", "Défaite", "Sconfitta", "Niederlage",
				"UI_Planet_Land", "Land", "Aterrizar", "Atterrir", "Atterra", "Landen",
				"UI_MiniGame_Continue", "Continue", "Continuar", "Continuer", "Continua", "Weiter",
				"UI_MiniGame_Retreat", "Retreat", "Retirada", "Retraite", "Ritirata", "Rückzug",
				"UI_RoulleteYouEarn", "You earn", "Ganas", "Vous gagnez", "Guadagni", "Du erhältst",
				"UI_Roulette_RewardCurrency_SoftCurrency", "{0} credits", "{0} créditos", "{0} crédits", "{0} crediti", "{0} Credits",
				"UI_Roulette_RewardCurrency_HardCurrency", "{0} crystals", "{0} cristales", "{0} cristaux", "{0} cristalli", "{0} Kristalle",
				"UI_Roulette_RewardCurrency_EPBoost", "{0} boosters", "{0} potenciadores", "{0} boosters", "{0} potenziamenti", "{0} Booster",
				"UI_Roulette_RewardRelic", "A relic", "Una reliquia", "Une relique", "Una reliquia", "Ein Relikt",
				"Roulette_Energy", "{0} energy", "{0} de energía", "{0} d'énergie", "{0} di energia", "{0} Energie",
				"UI_NetworkError_Title", "Connection error", "Error de conexión", "Erreur de connexion", "Errore di connessione", "Verbindungsfehler",
				"UI_NetworkError_Message", "The server could not be reached.", "No se pudo contactar con el servidor.", "Le serveur est injoignable.", "Impossibile raggiungere il server.", "Der Server ist nicht erreichbar.",
				"UI_NetworkErrorNonFatal_Message", "The request could not be completed.", "No se pudo completar la solicitud.", "La requête n'a pas pu aboutir.", "Impossibile completare la richiesta.", "Die Anfrage konnte nicht abgeschlossen werden.",
				"UI_NetworkErrorFlood_Message", "Too many requests. Please wait.", "Demasiadas solicitudes. Espera.", "Trop de requêtes. Patientez.", "Troppe richieste. Attendi.", "Zu viele Anfragen. Bitte warten.",
				"UI_NetworkError_Retry", "Retry", "Reintentar", "Réessayer", "Riprova", "Erneut versuchen",
				"UI_NetworkError_Ok", "OK", "Aceptar", "OK", "OK", "OK",
				"UI_OutOfSync_Title", "Out of sync", "Desincronizado", "Désynchronisé", "Non sincronizzato", "Nicht synchron",
				"UI_OutOfSync_Message", "Your game will reload from the server.", "El juego se recargará desde el servidor.", "Le jeu va se recharger depuis le serveur.", "Il gioco verrà ricaricato dal server.", "Das Spiel wird vom Server neu geladen.",
				"UI_Maintenance_Title", "Maintenance", "Mantenimiento", "Maintenance", "Manutenzione", "Wartung",
				"UI_Maintenance_Message", "The server is under maintenance.", "El servidor está en mantenimiento.", "Le serveur est en maintenance.", "Il server è in manutenzione.", "Der Server wird gewartet.",
				"UI_Maintenance_Quit", "Quit", "Salir", "Quitter", "Esci", "Beenden",
				"UI_BinaryUpdate_Title", "Update required", "Actualización necesaria", "Mise à jour requise", "Aggiornamento necessario", "Update erforderlich",
				"UI_BinaryUpdate_Message", "A new version of the game is available.", "Hay una nueva versión del juego.", "Une nouvelle version du jeu est disponible.", "È disponibile una nuova versione del gioco.", "Eine neue Version des Spiels ist verfügbar.",
				"UI_BinaryUpdate_Update", "Update", "Actualizar", "Mettre à jour", "Aggiorna", "Aktualisieren",
				"UI_PurchaseSuccessTitle", "Purchase complete", "Compra completada", "Achat effectué", "Acquisto completato", "Kauf abgeschlossen",
				"UI_PurchaseSuccessDescription", "Enjoy your items!", "¡Disfruta de tus objetos!", "Profitez de vos objets !", "Goditi i tuoi oggetti!", "Viel Spaß mit deinen Gegenständen!",
				"UI_PurchaseErrorTitle", "Purchase failed", "Compra fallida", "Échec de l'achat", "Acquisto non riuscito", "Kauf fehlgeschlagen",
				"UI_PurchaseErrorDescription", "The purchase could not be completed.", "No se pudo completar la compra.", "L'achat n'a pas pu aboutir.", "Impossibile completare l'acquisto.", "Der Kauf konnte nicht abgeschlossen werden.",
				"HeroPurchase_Title", "New hero slot", "Nueva ranura de héroe", "Nouvel emplacement de héros", "Nuovo slot eroe", "Neuer Heldenplatz",
				"HeroPurchase_Msg", "Unlock a hero slot for {0} crystals?", "¿Desbloquear una ranura por {0} cristales?", "Débloquer un emplacement pour {0} cristaux ?", "Sbloccare uno slot per {0} cristalli?", "Einen Platz für {0} Kristalle freischalten?",
				"MaxRelics_Title", "Too many relics", "Demasiadas reliquias", "Trop de reliques", "Troppe reliquie", "Zu viele Relikte",
				"MaxRelics_Msg", "You can keep at most {0} relics.", "Puedes tener como máximo {0} reliquias.", "Vous pouvez garder au plus {0} reliques.", "Puoi tenere al massimo {0} reliquie.", "Du kannst höchstens {0} Relikte behalten.",
				"MaxRelic_ContinueButtonLabel", "Continue", "Continuar", "Continuer", "Continua", "Weiter",
				"ChangeName_ChooseName", "Choose your name", "Elige tu nombre", "Choisissez votre nom", "Scegli il tuo nome", "Wähle deinen Namen",
				"ChangeNameWelcome_Title", "Welcome", "Bienvenido", "Bienvenue", "Benvenuto", "Willkommen",
				"ChangeNameWelcome_Msg", "Welcome aboard, {0}!", "¡Bienvenido a bordo, {0}!", "Bienvenue à bord, {0} !", "Benvenuto a bordo, {0}!", "Willkommen an Bord, {0}!",
				"PostTutorial_FirstHeroGacha_Title", "Your first hero", "Tu primer héroe", "Votre premier héros", "Il tuo primo eroe", "Dein erster Held",
				"PostTutorial_FirstHeroGacha_Msg", "{0} joins your side!", "¡{0} se une a tu bando!", "{0} rejoint votre camp !", "{0} si unisce alla tua fazione!", "{0} schließt sich deiner Seite an!",
				"PostTutorial_SecondHeroGacha_Title", "A new hero", "Un nuevo héroe", "Un nouveau héros", "Un nuovo eroe", "Ein neuer Held",
				"PostTutorial_SecondHeroGacha_Msg", "{0} joins this side!", "¡{0} se une a este bando!", "{0} rejoint ce camp !", "{0} si unisce a questa fazione!", "{0} schließt sich dieser Seite an!",
				"ChangeNameInvalid_Title", "Invalid name", "Nombre no válido", "Nom invalide", "Nome non valido", "Ungültiger Name",
				"ChangeNameInvalidLength_Msg", "The name must be 3 to 12 characters long.", "El nombre debe tener entre 3 y 12 caracteres.", "Le nom doit compter de 3 à 12 caractères.", "Il nome deve avere da 3 a 12 caratteri.", "Der Name muss 3 bis 12 Zeichen lang sein.",
				"ChangeNameInvalidCharacters_Msg", "Use only letters and numbers.", "Usa solo letras y números.", "Utilisez seulement des lettres et des chiffres.", "Usa solo lettere e numeri.", "Verwende nur Buchstaben und Zahlen.",
				"ChangeNameProfanity_Msg", "Please choose another name.", "Elige otro nombre.", "Choisissez un autre nom.", "Scegli un altro nome.", "Bitte wähle einen anderen Namen.",
				"ChangeNameError_Msg", "The name could not be changed.", "No se pudo cambiar el nombre.", "Le nom n'a pas pu être changé.", "Impossibile cambiare il nome.", "Der Name konnte nicht geändert werden.",
				"QuitApp_title", "Quit", "Salir", "Quitter", "Esci", "Beenden",
				"QuitApp_message", "Do you want to quit the game?", "¿Quieres salir del juego?", "Voulez-vous quitter le jeu ?", "Vuoi uscire dal gioco?", "Möchtest du das Spiel beenden?",
				"PlanetSelection_ComingSoon", "Coming soon", "Próximamente", "Bientôt", "Prossimamente", "Demnächst",
				"PostBattle_Rate", "Rate this mission", "Valora esta misión", "Notez cette mission", "Valuta questa missione", "Bewerte diese Mission",
				"UI_TutorialBegin_Welcome_Message_Title", "Welcome!", "¡Bienvenido!", "Bienvenue !", "Benvenuto!", "Willkommen!",
				"UI_TutorialBegin_Welcome_Message", "The enemy is coming. Build towers to hold the road.", "El enemigo se acerca. Construye torres para defender el camino.", "L'ennemi approche. Construisez des tours pour tenir la route.", "Il nemico sta arrivando. Costruisci torri per difendere la strada.", "Der Feind kommt. Baue Türme, um den Weg zu halten.",
				"UI_TutorialBegin_Welcome_ContinueButton", "Let's go", "Vamos", "Allons-y", "Andiamo", "Los geht's");
		}

		/// <summary>
		/// Adds texts given as key followed by the English, Spanish, French, Italian and German text.
		/// </summary>
		private static void Texts(Dictionary<string, LocalizationDM> table, params string[] rows)
		{
			for (int i = 0; i + 5 < rows.Length; i += 6)
			{
				table[rows[i]] = new LocalizationDM { en = rows[i + 1], es = rows[i + 2], fr = rows[i + 3], it = rows[i + 4], de = rows[i + 5] };
			}
		}
	}
}
