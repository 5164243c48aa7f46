/*
 * Creates and removes Status objects on entities. AddStatus checks that the status id exists and
 * gives an opposing-team target a chance to dodge. It then builds a child GameObject on the
 * entity, initialises its Status (which runs the effect at once) and records it in the entity's
 * statusList. RemoveStatus reverses this by unlisting the status and destroying its GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StatusFactory : DisposableSingleton<StatusFactory>
{
	public GameObject auraDamageSmallEmitterSpecialEffectPrefab;
	public GameObject auraDamageMediumEmitterSpecialEffectPrefab;
	public GameObject auraDamageLargeEmitterSpecialEffectPrefab;
	public GameObject auraSpeedSmallEmitterSpecialEffectPrefab;
	public GameObject auraSpeedMediumEmitterSpecialEffectPrefab;
	public GameObject auraSpeedLargeEmitterSpecialEffectPrefab;
	public GameObject auraArmorSmallEmitterSpecialEffectPrefab;
	public GameObject auraArmorMediumEmitterSpecialEffectPrefab;
	public GameObject auraArmorLargeEmitterSpecialEffectPrefab;
	public GameObject auraDamageSmallReceiverSpecialEffectPrefab;
	public GameObject auraDamageMediumReceiverSpecialEffectPrefab;
	public GameObject auraDamageLargeReceiverSpecialEffectPrefab;
	public GameObject auraSpeedSmallReceiverSpecialEffectPrefab;
	public GameObject auraSpeedMediumReceiverSpecialEffectPrefab;
	public GameObject auraSpeedLargeReceiverSpecialEffectPrefab;
	public GameObject auraArmorSmallReceiverSpecialEffectPrefab;
	public GameObject auraArmorMediumReceiverSpecialEffectPrefab;
	public GameObject auraArmorLargeReceiverSpecialEffectPrefab;
	public GameObject bountySpecialEffectPrefab;
	public GameObject dotSmallSpecialEffectPrefab;
	public GameObject dotMediumSpecialEffectPrefab;
	public GameObject dotLargeSpecialEffectPrefab;
    public GameObject dot2SmallSpecialEffectPrefab;
    public GameObject dot2MediumSpecialEffectPrefab;
    public GameObject dot2LargeSpecialEffectPrefab;
	
	private Status CreateStatus(InteracterEntity c, string statusId, InteracterEntity caster = null, SkillDM skillReference = null)
	{
		// The Status object is parented to the entity at its distanceFromGround height, so it
		// moves with the entity and is destroyed along with it.
		var parent = CreateGameObject(c.transform, statusId, c.assetController.distanceFromGround).AddComponent<Status>() ;
		parent.interacterEntity = c;

		// Without a caster, applier and applierDM stay unset.
		if(caster != null)
        {
			parent.applier = caster;
			parent.applierDM = caster.interacterDM;
		}
		
		return parent;
	}
	
	private GameObject CreateGameObject(Transform parent, string name, float height)
	{
		var obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.transform.localPosition = new Vector3(0.0f, height, 0.0f);
		obj.transform.localRotation = Quaternion.identity;
		return obj;
	}

	public Status AddStatus(InteracterEntity c, String statusId, InteracterEntity caster = null)
	{
		if (!ClientDataModel.current.statusesDM.ContainsKey(statusId))
        {
            Log.Error("ERROR: STATUSID NOT FOUND:{0}", statusId);
			return null;
        }

        // The dodge roll happens only when there is a caster on the other team; statuses from
        // allies or with no caster skip it.
        if (caster != null && c.team != caster.team)
        {
            var characterEntity = c as CharacterEntity;
            if (characterEntity != null)
            {
                // Random.value lies in [0, 1], so a dodge of 0.25 evades about one application in
                // four.
                if (characterEntity.dodge > 0f)
                {
                    if (UnityEngine.Random.value < characterEntity.dodge)
                    {
                        characterEntity.ManageEvadedAttack(caster);
                        // Callers get null both after a dodge and for an unknown id, and must
                        // allow for it.
                        return null;
                    }
                }
            }
        }

        Status statusObj = CreateStatus(c, statusId, caster);
		// Init executes the effect before the status is added to statusList.
		statusObj.Init(ClientDataModel.current.statusesDM[statusId]);

        c.statusList.Add(statusObj);
        return statusObj;
	}

	public void RemoveStatus(InteracterEntity c, Status status)
	{
		// Null is accepted, for example a null AddStatus result that a caller stored after a
		// dodge.
		if (status != null)
		{
			c.statusList.Remove(status);
		}

		// Unity defers Destroy to the end of the frame; Status.OnDestroy then tries to unlist the
		// status again.
		if (status != null && status.gameObject != null)
		{
			UnityEngine.Object.Destroy(status.gameObject);
		}
	}
	
	private void RemoveStatusById(InteracterEntity c, string statusId)
	{
		// Only the first status with a matching id is removed when several are present.
		var status = c.statusList.Find(w => w.datamodel.id == statusId);
		
		if(status != null)
		{
			RemoveStatus(c, status);
		}
	}
}
