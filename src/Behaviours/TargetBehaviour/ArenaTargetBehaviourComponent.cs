using UnityEngine;
using System;

namespace Behaviours.TargetBehaviour
{
/// <summary>
/// Picks the player-side unit with the highest score, rescanning at most every 0.3 seconds of game
/// time.
/// </summary>
public class ArenaTargetBehaviourComponent : BaseTargetBehaviourComponent 
{
    private const float TIME_BETWEEN_TARGET_UPDATES_SECS = 0.30f;

    private float lastTimeTargetUpdated = 0;
    
    public ArenaTargetBehaviourComponent( CharacterEntity entity ) : base(entity) { self = entity; }
    
    public override void SearchForTarget()
    {
        // Throto of target searching
        if (this.lastTimeTargetUpdated + TIME_BETWEEN_TARGET_UPDATES_SECS > Singleton<MiniGameRealTime>.instance.time )
        {
            return;
        }
        // The timestamp is stored before the other checks, so a failed check still waits out the
        // interval.
        this.lastTimeTargetUpdated = Singleton<MiniGameRealTime>.instance.time;

        // IF the entity is unable to target
        if (!this.self.isAbleToTarget)
        {
            return;
        }

        // IF the entity is not spawned (in game)
        if (!this.self.IsOnMap())
        {
            return;
        }

        CharacterEntity selectedTarget = null;
        float priorityOfSelectedTarget = 0.0f;

        foreach ( CharacterEntity character in EntityFactory.instance.playerSideCharacters )
        {
            // Make sure the character exists
            if (character == null || character.deadFlag)
            {
                continue;
            }

            // Cant target un-targetable characters
            if( character.isUntargetable)
            {
                continue;
            }

            // Drones are never chosen as targets.
            if(character is DroneEntity)
            {
                continue;
            }

            float priorityOfNextTarget = GetCharacterPriority(character);            

            // The first valid unit is always taken, so any living targetable unit gives a target;
            // with none the target becomes null.
            if (selectedTarget == null || priorityOfNextTarget > priorityOfSelectedTarget)
            {
                selectedTarget = character;
                priorityOfSelectedTarget = priorityOfNextTarget;
            }
        }

        self.targetCharacter = selectedTarget;
    }

    /// <summary>
    /// Score from distance, staying on the current target, fewer attackers, and whether it attacks
    /// us.
    /// </summary>
    protected float GetCharacterPriority(CharacterEntity character)
    {
        // Start off 
        float priority = 0.0f;

        // How close is the target? This is a sloped value from 0 to 1
        float maxRange = 100;
        float minRange = 1280;
        float distance = (character.position2D - this.self.position2D).magnitude;
        
        // Linear fall-off giving 1 at distance 100 and 0 at 1280, e.g. 690 gives 0.5; beyond 1280
        // it goes negative.
        float normalizerDividend = 1 / ( maxRange - minRange );
        float normalizerDivisor = -normalizerDividend * minRange;
        float normalizer = distance <= maxRange ? 1 : normalizerDividend * distance + normalizerDivisor;

        // Should we target the same target as we were targeting?
        if (this.self.targetCharacter == character)
        {
            // Staying on the current target weighs in by the cube of the distance factor, so it
            // fades faster with distance.
            priority += 40 * (normalizer * normalizer * normalizer);
        }

        // How close is our target?
        priority += 90 * normalizer;

        // How many other guys are attacking this character
        priority += 60 * (normalizer * normalizer) / (1 + character.attackerCharacters.Count);

        // If that character is attacking you
        priority += this.self.IsCharacterAnAttacker(character) ? 40 * normalizer: 0;

        return priority;
    }

    /// <summary>
    /// Clears the target when it died, became untargetable, or this entity can no longer target or
    /// is off the map.
    /// </summary>
    public override void UpdateCurrentTarget()
    {
        // IF no Monster is target
        // OR the monster targeting is dead
        // lets CLEAR the reference
        if (this.self.targetCharacter == null)
        {
            return;
        }

        if( this.self.targetCharacter.deadFlag)
        {
            this.self.targetCharacter = null;
            return;
        }

        // IF the entity is unable to target
        // for some reason we lose our target
        if (!this.self.isAbleToTarget)
        {
            this.self.targetCharacter = null;
            return;
        }

        // if i've been made oo, i lose target
        if( this.self.targetCharacter.isUntargetable)
        {
            this.self.targetCharacter = null;
            return;
        }

        // IF the entity is not spawned (in game)
        // for some reason we lose our target
        if (!this.self.IsOnMap())
        {
            this.self.targetCharacter = null;
            return;
        }
    }
}
}
