/*
 * Carries a skill's target as either a character or a fixed position. GetPosition prefers the
 * character's current position and otherwise returns the stored point. That point is (0,0) when
 * the object was built from a null character.
 */
using UnityEngine;

public class SkillParams {
   
    private CharacterEntity targetCharacter;
    private Vector2 targetPosition;

    public SkillParams(CharacterEntity _targetCharacter) {
        targetCharacter = _targetCharacter;
    }

    public SkillParams(Vector2 _targetPosition) {
        targetPosition = _targetPosition;
    }

    public Vector2 GetPosition() {
        if (targetCharacter != null) {
            return targetCharacter.position2D;
        } else { return targetPosition; }
    }

    public CharacterEntity GetTargetCharacter() {
        return targetCharacter;
    }
}
