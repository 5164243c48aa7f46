/*
 * Stores the selected heroes as the current deck and, once the tutorial is complete, asks the
 * EntityFactory to create each hero on the map's initial hero spots.
 */
using UnityEngine;
using System.Collections.Generic;

public class Arsenal : DisposableSingleton<Arsenal> {
    public List<HeroInstance> currentDeck;

    // Custom events
    static event System.Action<HeroEntity> addedHero;
    static event System.Action<HeroEntity> removedHero;

    public void Configure(Dictionary<string, HeroInstance> selectedDeck) {
        
        // Reset
        currentDeck = new List<HeroInstance>(selectedDeck.Values);

        // List of positions for heroes
        HeroInitialSpot[] heroInitialSpots = MissionController.instance.map.heroInitialSpots;

        // Before the tutorial is done the deck is still stored, but no heroes are created.
        if (!TutorialState.IsDone) return;

        // Instantiate heroes
        int i;
        for (i = 0; i < currentDeck.Count && i < heroInitialSpots.Length; i++) {
            DisposableSingleton<EntityFactory>.instance.CreateHero(currentDeck[i], (Vector2) heroInitialSpots[i].transform.position, h => {});
        }

        // Heroes beyond the number of spots continue from the first loop's i. With 5 heroes and 3
        // spots, heroes 3 and 4 are created at the fixed point.
        for (; i < currentDeck.Count; i++) {
            Log.Warning("WARNING: CREATING HERO AT HARDOCED POSITION!, FIX THIS!");
            DisposableSingleton<EntityFactory>.instance.CreateHero(currentDeck[i], new Vector2(652, 277), h => {});
        }
    }
}
