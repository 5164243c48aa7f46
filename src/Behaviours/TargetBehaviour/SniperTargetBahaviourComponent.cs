/*
 * Range-detector targeting for snipers. SearchForTarget gathers every valid opposing-team entity
 * reported by rangeDetector into possibleTargets, and SetTargetByPriority picks one according to
 * targetPriority, which SetTargetPriority can change at runtime. Unless canSwitchPriorizedTargets
 * is set, a current target that is still valid and inside the detector is kept and no search runs;
 * with it set, every search picks again by priority. UpdateCurrentTarget clears a target that
 * becomes invalid or leaves the detector.
 */
using System;
using System.Collections.Generic;


namespace Behaviours.TargetBehaviour
{
    public class SniperTargetBahaviourComponent : NormalTargetBehaviourComponent
    {
        public enum TargetPriority
        {
            First,
            Last,
            Strongest,
            Weakest
        }

        /// <summary>
        /// Starts as First with switching disabled until SetTargetPriority is called.
        /// </summary>
        TargetPriority targetPriority;
        /// <summary>
        /// Reused buffer that is cleared and refilled on each full search and sorted in place by
        /// the HP-based priorities.
        /// </summary>
        List<CharacterEntity> possibleTargets;
        bool canSwitchPriorizedTargets;

        public SniperTargetBahaviourComponent(CharacterEntity entity) : base(entity)
        {
            targetPriority = TargetPriority.First;
            possibleTargets = new List<CharacterEntity>();
            canSwitchPriorizedTargets = false;
        }

        public void SetTargetPriority(TargetPriority priority, bool canSwitchPriorizedTargets = false)
        {
            targetPriority = priority;
            this.canSwitchPriorizedTargets = canSwitchPriorizedTargets;
        }

        public override void SearchForTarget()
        {
            if (!self.isAbleToTarget)
                return;

            if (!self.IsOnMap())
                return;

            // Short-circuit order matters here: rangeDetector and its list are null-checked before
            // Contains is called, so a missing detector falls through to the error log below.
            if (IsValidTarget(self.targetCharacter) && self.rangeDetector != null && self.rangeDetector.entitiesInRange != null && self.rangeDetector.entitiesInRange.Contains(self.targetCharacter) && !canSwitchPriorizedTargets)
                return;

            if (self.rangeDetector == null || self.rangeDetector.entitiesInRange == null)
            {
                Log.Error("Unable to use sniper behaviour if there isn't range detectors for this entity:\n{0}",
                    self.gameObject.PathName());
                return;
            }

            // With nothing in range the current targetCharacter is left as it is, and
            // UpdateCurrentTarget is what clears it.
            if (self.rangeDetector.entitiesInRange.Count == 0)
                return;

            possibleTargets.Clear();

            // PLAYER targets ENEMY, ENEMY targets PLAYER, and any other team asks for NONE.
            Entity.TEAM targetTeam = (self.team == Entity.TEAM.PLAYER ? Entity.TEAM.ENEMY : (self.team == Entity.TEAM.ENEMY) ? Entity.TEAM.PLAYER : Entity.TEAM.NONE);
            List<Entity> entitiesInRangeFiltered = self.rangeDetector.GetEntitiesInRangeByTeam(targetTeam);
            for (int i = 0, iMax = entitiesInRangeFiltered.Count; i < iMax; i++)
            {
                CharacterEntity possibleTarget = entitiesInRangeFiltered[i] as CharacterEntity;
                if (!IsValidTarget(possibleTarget))
                    continue;

                possibleTargets.Add(possibleTarget);
            }

            SetTargetByPriority();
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

            if (! IsValidTarget(self.targetCharacter))
            {
                self.targetCharacter = null;
                return;
            }
            
            if (! self.rangeDetector.entitiesInRange.Contains(self.targetCharacter))
            {
                self.targetCharacter = null;
                return;
            }
        }

        /// <summary>
        /// Shared filter for both searches and the active subclass. It rejects null, dead,
        /// untargetable and drone entities, and heroes that have a target position.
        /// </summary>
        protected bool IsValidTarget(CharacterEntity target)
        {
            if (target == null || target.deadFlag)
                return false;
            
            if (target.isUntargetable)
                return false;

            if (target is DroneEntity)
                return false;

            HeroEntity heroTarget = target as HeroEntity;
            if (heroTarget != null && heroTarget.hasTargetPosition)
                return false;


            return true;
        }

        protected void SetTargetByPriority()
        {
            // With no candidates the previous target is left unchanged.
            if (possibleTargets == null || possibleTargets.Count == 0)
                return;

            switch (targetPriority)
            {
                case TargetPriority.First:
                    // First and Last follow the order returned by GetEntitiesInRangeByTeam, minus
                    // the entries that were filtered out.
                    self.targetCharacter = possibleTargets[0];
                    break;

                case TargetPriority.Last:
                    self.targetCharacter = possibleTargets[possibleTargets.Count-1];
                    break;

                case TargetPriority.Strongest:
                    possibleTargets.Sort(OrderTargetsMoreHpFirst);
                    self.targetCharacter = possibleTargets[0];
                    break;

                case TargetPriority.Weakest:
                    possibleTargets.Sort(OrderTargetsLessHpIsFirst);
                    self.targetCharacter = possibleTargets[0];
                    break;
            }
        }

        private int OrderTargetsStrongestFirst(CharacterEntity a, CharacterEntity b)
        {
            if (a == null && b != null)
            {
                return -1;
            }
            else if (a != null && b == null)
            {
                return 1;
            }
            else if (a == null && b == null)
            {
                return 0;
            }
            else
            {
                return (a.attackDamage - b.attackDamage);
            }
        }

        private int OrderTargetsMoreHpFirst(CharacterEntity a, CharacterEntity b)
        {
            if (a == null && b != null)
            {
                return -1;
            }
            else if (a != null && b == null)
            {
                return 1;
            }
            else if (a == null && b == null)
            {
                return 0;
            }
            else
            {
                // The result is positive when b has more HP, so List.Sort places the higher-HP
                // entity first. For a with 30 and b with 50 it returns 20 and b sorts ahead. Null
                // entries sort before non-null ones.
                return (int)(b.currentHp - a.currentHp);
            }
        }

        private int OrderTargetsLessHpIsFirst(CharacterEntity a, CharacterEntity b)
        {
            // Negates the HP comparison, so in the same example it returns -20 and the 30-HP
            // entity comes first.
            return OrderTargetsMoreHpFirst(a, b) * -1;
        }
    }
}
