/// <summary>
/// Heals each character in the scope that passes the team check, which falls back to the caster's
/// own team when the scope names none. A quantity amount heals by its value. A percentage heals
/// that fraction of max HP, taken from the target for OTHER or from the caster for SELF, so 0.25 on
/// a target with 400 max HP heals 100. Non-characters are skipped.
/// </summary>
public sealed class HealEffectSkillComponent : EffectSkillComponent {

	public HealEffectSkillComponent():base(){
	}

	public override void ExcecuteScopeTarget(Entity e)
	{
		var targetEntity = e as CharacterEntity;
		if(targetEntity == null){
			return;
		}

		if(!EffectSkillComponent.CanApplyEffectToTarget(skill.datamodel.scope.skillScopeTeam, skill.casterTeam, e.team, SkillScopeTeam.SELF_TEAM)){
			return;
		}

		float amount = 0f;
		var firstAmount = effectDatamodel.firstAmount;
		if(effectDatamodel.firstAmount.amountType == AmountType.QUANTITY){
			amount = effectDatamodel.firstAmount.value;
		} else if (effectDatamodel.firstAmount.amountType == AmountType.PERCENTAGE){
			if(effectDatamodel.firstAmount.reference == AmountReference.OTHER){
				amount = (targetEntity.maxHp * firstAmount.value);
			}else if (firstAmount.reference == AmountReference.SELF){
				amount = ((skill.interacterEntity as CharacterEntity).maxHp * firstAmount.value);
			}
		} else {
			Log.Warning("WARNING: AMOUNT DEFINITION TYPE IS WAS SET TO NONE, NO VALUE CALCULATED");	
		}

		Log.Debug("{0}: Excecute skill:{1} on target {2}, by a value of:{3}", skill.interacterEntity, this, targetEntity, amount);
		targetEntity.ApplyHeal(amount, false);
		base.ExcecuteScopeTarget(e);
	}
}
