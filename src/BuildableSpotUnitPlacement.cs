/*
 * Menu button for spawner towers. A tap registers YesAction on the current spot's display and runs
 * it at once without confirmation, which opens unit placement editing on the spawner.
 */
using UnityEngine;

public class BuildableSpotUnitPlacement : BuildableSpotButton
{
	public override void OnTap()
	{
		BuildableSpotDisplayFactory.instance.actualSpot.display.yesAction = YesAction;
		BuildableSpotDisplayFactory.instance.actualSpot.display.MakeAction(null, false);
	}
	
	public override void YesAction()
	{
		if (BuildableSpotDisplayFactory.instance.actualSpot.occupant is SpawnerTowerEntity)
		{
			SpawnerTowerEntity spawner = BuildableSpotDisplayFactory.instance.actualSpot.occupant as SpawnerTowerEntity;
			spawner.EditUnitPlacement();
		}
	}
}
