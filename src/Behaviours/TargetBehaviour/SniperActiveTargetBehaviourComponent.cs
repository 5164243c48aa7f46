/*
 * Sniper targeting that prefers attackers. SearchForTarget takes the first valid attacker within
 * IsInRange. Only when none qualifies does it fall back to the range-detector priority search of
 * SniperTargetBahaviourComponent. UpdateCurrentTarget adds one rule to the usual validity and
 * range checks: while any attackers exist, the target must be one of the attackers in range.
 */
using System.Linq;


namespace Behaviours.TargetBehaviour
{
    public class SniperActiveTargetBehaviourComponent : SniperTargetBahaviourComponent
    {
        public SniperActiveTargetBehaviourComponent(CharacterEntity self) : base(self) { }

        public override void SearchForTarget()
        {
            if (self.targetCharacter != null)
                return;

            if (!self.isAbleToTarget)
                return;

            if (!self.IsOnMap())
                return;

            if (self.attackerCharacters != null && self.attackerCharacters.Count > 0)
            {
                for (int  i= 0, iMax= self.attackerCharacters.Count; i < iMax; i++)
                {
                    if (!IsValidTarget(self.attackerCharacters[i]))
                        continue;
                    
                    if (! self.IsInRange(self.attackerCharacters[i]))
                        continue;
                    
                    self.targetCharacter = self.attackerCharacters[i];
                    break;
                }
            }

            // Reached when no attacker qualified, including when the attacker list is empty or
            // null.
            if (self.targetCharacter == null)
                base.SearchForTarget();
        }

        public override void UpdateCurrentTarget()
        {
            if (self.targetCharacter == null)
                return;

            if (!self.isAbleToTarget)
            {
                self.targetCharacter = null;
                return;
            }

            if (!self.IsOnMap())
            {
                self.targetCharacter = null;
                return;
            }

            if (!IsValidTarget(self.targetCharacter))
            {
                self.targetCharacter = null;
                return;
            }
            
            if (!self.IsInRange(self.targetCharacter))
            {
                self.targetCharacter = null;
                return;
            }

            // When attackers are present, a target chosen by the fallback search that is not
            // itself an attacker in range is released, so the next search can switch to an
            // attacker. With no attackers this check is skipped and such a target is kept.
            if (self.attackerCharacters != null && self.attackerCharacters.Count > 0)
            {
                var cloneAttackers = self.attackerCharacters.Where((w) => self.IsInRange(w)).ToList();
                if (!cloneAttackers.Contains(self.targetCharacter))
                {
                    self.targetCharacter = null;
                    return;
                }
            }
        }
    }
}
