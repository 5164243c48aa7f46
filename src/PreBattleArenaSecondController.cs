/*
 * Arena variant of the second pre-battle screen. Slots are filled from the user's arena deck, and
 * clicking a slot opens the gacha scene in equip mode for that deck. A request to add a hero is
 * refused with a shop prompt when the deck already holds as many heroes as the user owns on the
 * current side.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PreBattleArenaSecondController : PreBattleSecondController {

    public UserProfile profile
    {
        get
        {
            return UserProfileManager.instance.userProfile;
        }
    }

	public override void UpdateCharactersUI() {
		List<HeroInstance> heroes = new List<HeroInstance>(profile.currentArenaDeck.Values);

		// Next is enabled only when the deck has at least one hero. Heroes fill slots in the deck
		// dictionary's enumeration order, and any leftover slots get the add view. For example, 2
		// heroes and 3 slots give two hero slots and one add slot.
		nextButton.isEnabled = heroes.Count > 0;

		int i = 0;
		for(; i < heroes.Count && i < characters.Length; i++) {
			// Passing true for isArena makes the slot's team badge use arena synergy. A world id
			// is passed only when both model and world exist.
			characters[i].SetHero(heroes[i], model != null && model.world != null ? model.world.id : string.Empty, true, ChangeHero);
		}

		while(i < characters.Length) {
			characters[i++].PlaceAddView(ChangeHero);
		}
	}

	public override void ChangeHero(HeroInstance heroInstance) {
		int availableSideHeroesCount = 0;

        foreach (var _hero in profile.heroes.Values)
        {
            if (_hero.heroDM.forceSide == profile.currentSide) {
				availableSideHeroesCount++;
			}
        }

        // A null hero comes from an add-view slot. For example, with 4 current-side heroes owned
        // and all 4 already in the arena deck, there is nobody left to add, and the popup's OK
        // opens the gacha shop.
        if (heroInstance == null && profile.currentArenaDeck.Count == availableSideHeroesCount) {
            System.Action goToShop = () =>
            {
                SceneRegistry scene = SceneRegistry.GachaScene;
                GachaController.Model m = new GachaController.Model()
                {
                    type = GachaController.ModelType.GACHA_SHOP,
                };

                SceneTransitionManager.PushToScene(scene, m);
            };

			PopupManager.ShowPopup(PopupDataModel.CancelOk(
				AppLocalization.instance.Get("PrebattleCharacter_CantAdd_Title"),
				AppLocalization.instance.Get("PrebattleCharacter_CantAdd_Msg"),
			    goToShop));

			return;
		}

		SceneRegistry scene2 = SceneRegistry.GachaScene;

		GachaController.Model m2 = new GachaController.Model() {
			type = GachaController.ModelType.EQUIP,
			selectedHero = heroInstance,
            currentDeck = profile.currentArenaDeck
		};

		SceneTransitionManager.PushToScene(scene2, m2);
    }
}
