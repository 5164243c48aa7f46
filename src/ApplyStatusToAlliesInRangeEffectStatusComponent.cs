/*
 * Grants the statuses listed in this status's effect to characters within a radius around the
 * carrier, and removes them when those characters leave the radius or when this component is
 * destroyed. Execute reads the status ids and the radius from the effect data and adds a
 * RangeDetector to the same GameObject. It applies the statuses to the entities the detector
 * already lists, then subscribes to its enter and exit events. usersWithStatus records the status
 * instances created per entity, so removal undoes only what this component added.
 */
using System.Collections.Generic;

public class ApplyStatusToAlliesInRangeEffectStatusComponent : EffectStatusComponent
{
	/// <summary>
	/// Entity to the status instances this component created on it; filled in HandleEntityEnter,
	/// emptied by HandleEntityExit and OnDestroy.
	/// </summary>
	Dictionary<Entity, List<Status>> usersWithStatus;
	string[] statusList;
	RangeDetector detector;
	Entity.TEAM currentTeam;

	public override void Init()
	{
		usersWithStatus = new Dictionary<Entity,List<Status>>();
		base.Init();
	}
    
	public override void Execute()
	{
		statusList = this.status.datamodel.effect.statusIds;

		if(statusList == null || statusList.Length == 0)
			return;

		// With no carrier the team is NONE; this value drives both the detector setup and the
		// per-status scope check.
		this.currentTeam = this.status.interacterEntity != null ? this.status.interacterEntity.team : Entity.TEAM.NONE;
		
		float radius = this.status.datamodel.effect.firstAmount.value;
		detector = gameObject.AddComponent<RangeDetector>();
		detector.Configure(radius, false, currentTeam== Entity.TEAM.ENEMY);
		// Entities the detector already reports at configuration are handled here before the enter
		// event is subscribed.
		for(int i = 0; i < detector.entitiesInRange.Count; i++)
		{
			HandleEntityEnter(detector.entitiesInRange[i]);
		}
		detector.onEntityEnter += HandleEntityEnter;
		detector.onEntityExit += HandleEntityExit;
		base.Execute();
	}
	
	void HandleEntityEnter(Entity entity)
	{
		// Non-characters, dead characters and the carrier itself receive nothing and get no entry
		// in usersWithStatus.
		var character = entity as CharacterEntity;

		if(character == null || character.deadFlag)
		{
			return;
		}
		if(status.interacterEntity == entity)
		{
			return;
		}
		if(status.applier == null)
		{
			Log.Debug(this, "HandleEntityEnter: Null applier...status. Applyer is dead?: {0}" + status.datamodel.id, status.applierDM == null ? "no interacterDM Data" : status.applierDM.interacterId);
		}

		// A list is stored even if every status fails the scope check below, so exit still finds
		// an entry to remove.
		usersWithStatus[entity] = new List<Status>();
		for(int i = 0; i < this.statusList.Length; ++i)
		{
			var statusDM = ClientDataModel.current.statusesDM.TryGetValue(this.statusList[i]);
			var effectDM = ClientDataModel.current.statusesDM[this.statusList[i]].effect;

			// A status whose scope excludes this target is skipped while the remaining ids are
			// still applied.
			if(!ApplyStatusEffectSkillComponent.CanApplyStatusEffectToTarget(this.currentTeam, character, statusDM.skillScopeTeam, effectDM))
			{
				continue;
			}

			var statusConcrete = DisposableSingleton<StatusFactory>.instance.AddStatus(character, this.statusList[i], status.interacterEntity);
			usersWithStatus[entity].Add(statusConcrete);
		}
	}

	void HandleEntityExit(Entity entity)
	{
		List<Status> statuses;
		
		usersWithStatus.TryGetValue(entity, out statuses);

		if(statuses == null)
		{
			return;
		}

		for(int i = 0; i < statuses.Count; ++i)
		{
			DisposableSingleton<StatusFactory>.instance.RemoveStatus(entity as InteracterEntity, statuses[i]);
		}

		usersWithStatus.Remove(entity);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		// Every status still tracked is removed before the map is cleared and the detector events
		// are unsubscribed.
		using(var enumerator = usersWithStatus.GetEnumerator())
		{
			while(enumerator.MoveNext())
			{
				for(var i = 0; i < enumerator.Current.Value.Count; ++i)
				{
					DisposableSingleton<StatusFactory>.instance.RemoveStatus(enumerator.Current.Key as InteracterEntity, enumerator.Current.Value[i]);
				}
			}
		}
		
		usersWithStatus.Clear();

		if(detector != null)
		{
			detector.onEntityEnter -= HandleEntityEnter;
			detector.onEntityExit -= HandleEntityExit;
		}
	}
}
