/*
 * Picks and keeps a target for a CharacterEntity from the characters currently attacking it.
 * SearchForTarget runs only when the entity can target, has no target yet and is on the map, and
 * it takes the first attacker that passes the filters. UpdateCurrentTarget re-checks the held
 * target and clears targetCharacter at the first condition that fails, which lets the next search
 * pick a new one.
 */
namespace Behaviours.TargetBehaviour
{
    public class NormalTargetBehaviourComponent : BaseTargetBehaviourComponent
    { 

        public NormalTargetBehaviourComponent(CharacterEntity entity) : base(entity)
        {
        }

        public override void SearchForTarget()
        {
            if (!self.isAbleToTarget)
                return;

            if (self.targetCharacter != null)
                return;

            if (!self.IsOnMap())
                return;

            // The loop follows the order of attackerCharacters, so with two valid attackers in
            // interact range the earlier one in the list wins.
            foreach (var characterTarget in self.attackerCharacters)
            {
                if (characterTarget == null || characterTarget.deadFlag)
                    continue;

                // Character not targetable
                if (characterTarget.isUntargetable)
                    continue;
            
                // Drones are only attacker in special cases
                if (characterTarget is DroneEntity)
                    continue;
            
                // If can't target
                HeroEntity heroTarget = characterTarget as HeroEntity;
                // A hero with a target position set is skipped here and is also dropped by
                // UpdateCurrentTarget.
                if (heroTarget != null && heroTarget.hasTargetPosition)
                    continue;

                if(!self.IsInInteractRange(characterTarget))
                    continue;
            
                // Sets opponent as its target
                self.targetCharacter = characterTarget;
                break;
            }
        }

        public override void UpdateCurrentTarget()
        {
            if (self.targetCharacter == null)
                return;

            // Self can't target
            if (!self.isAbleToTarget)
            {
                self.targetCharacter = null;
                return;
            }

            // Target is target-able
            if (self.targetCharacter.isUntargetable)
            {
                self.targetCharacter = null;
                return;
            }

            // Target is alive
            if (self.targetCharacter.deadFlag)
            {
                self.targetCharacter = null;  
                return;
            }

            // Currently on map
            if (!self.IsOnMap())
            {
                self.targetCharacter = null;
                return;
            }

            HeroEntity heroTarget = self.targetCharacter as HeroEntity;
            if (heroTarget != null && heroTarget.hasTargetPosition)
            {
                self.targetCharacter = null;
                return;
            }
            
            // Target is still in range
            if (!self.IsInInteractRange(self.targetCharacter))
            {
                self.targetCharacter = null;
                return;
            }
            
            // Target is not an attackerCharacter anymore
            if (!self.IsCharacterAnAttacker(self.targetCharacter))
            {
                self.targetCharacter = null;
                return;
            }
        }
    }
}
