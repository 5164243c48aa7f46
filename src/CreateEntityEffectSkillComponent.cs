/*
 * Base for effects that create entities. It checks that the first amount is a QUANTITY, then calls
 * the subclass's CreateEntity once per unit with an index and a callback that records each created
 * character. For hero casters it then starts a stacking counter from the second amount before
 * signalling completion.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public abstract class CreateEntityEffectSkillComponent : EffectSkillComponent {

    private List<CharacterEntity> characterEntityList = new List<CharacterEntity>();

    protected string entityId {
        get {
            return effectDatamodel.spawnId;
        }
    }

    private AmountDM _amountDM;

    private AmountDM amountDM {
        get {
            if (_amountDM == null) {
                _amountDM = effectDatamodel.firstAmount;
            }
            return _amountDM;
        }
    }

    /// <summary>
    /// The amount is truncated to a whole count, so a value of 3.7 creates 3 entities and anything
    /// below 1 creates none.
    /// </summary>
    protected int quantity {
        get {
            return Mathf.FloorToInt(amountDM.value);
        }
    }

    public override void ExcecuteScopeTarget(Entity e) {
        Log.Debug("SpawnEntityEffectSkillComponent:ExcecuteScopeTarget");
        if (amountDM == null) {
            Log.Warning("ERROR: NO AMOUNT DEFINED IN SKILL:{0}", skill.datamodel.id);
            return;
        }
        if (amountDM.amountType != AmountType.QUANTITY) {
            Log.Warning("ERROR: AMOUNT DEFINED IN SKILL:{0} MUST BE QUANTITY", skill.datamodel.id);
            return;
        }
        for (int i = 0; i < quantity; i++) {
            CreateEntity(i, (c => {
                characterEntityList.Add(c);
            }));
        }
        base.ExcecuteScopeTarget(e);
        if (skill.interacterEntity != null && skill.interacterEntity is HeroEntity) {
            // The second amount is read only when the list holds at least two amounts; otherwise a
            // warning is logged and no counter is created.
            if (effectDatamodel.amountList.Count >= 2) {
                DisposableSingleton<SkillFactory>.instance.CreateCounterGameObject(skill.interacterEntity, effectDatamodel.secondAmount.value, SkillEffectTimerController.ConfigureType.Stack);
            } else {
                Log.Warning("CreateEntityEffectSkillComponent....WTF review...at least has second ammount is needed...skill id:" + skill.datamodel.id);
            }
        }
        NotifyExecutionCompleted();

    }

    protected abstract void CreateEntity(int index, Action<CharacterEntity> cb);
}
