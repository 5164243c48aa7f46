/*
 * Creates an exit indicator. It uses the dark-side prefab when a mission controller exists and its
 * mission is dark side, and the rebel prefab otherwise. It then parents, positions, scales and
 * orients the instance.
 */
using UnityEngine;

public class ExitIndicatorFactory : DisposableSingleton<ExitIndicatorFactory>
{
	public ExitIndicatorController RebelExitIndicatorPrefab;
	public ExitIndicatorController EmpireExitIndicatorPrefab;

	public void CreateExitIndicator(Vector2 position2D, Vector2 direction2D, Transform _parent)
	{
		ExitIndicatorController prefab = null;
		if(DisposableSingleton<MissionController>.instance != null &&
			DisposableSingleton<MissionController>.instance.missionDM.forceSide == ForceSide.DARK_SIDE)
		{
			prefab = Instantiate (EmpireExitIndicatorPrefab) as ExitIndicatorController;
		}
		else
		{
			prefab = Instantiate (RebelExitIndicatorPrefab) as ExitIndicatorController;
		}
		prefab.transform.parent = _parent;
		prefab.transform.position = VectorUtils.GetEntityPosition3D(position2D);
		// Scale is reset after parenting so the instance keeps unit local scale under the new
		// parent.
		prefab.transform.localScale = Vector3.one;
		prefab.FaceTowards(direction2D);
	}
}
