/*
 * Picks a random center for an area skill and stores it as the skill's parameters. In arena events
 * the point comes from a random navmesh node inside a margin from the map edges. Otherwise it is a
 * point along a random map path, pushed sideways off the path. The center property returns the
 * last chosen point.
 */
using UnityEngine;
using System.Collections.Generic;
using PigeonCoopToolkit.Navmesh2D;

public class RandomPositionAreaScopeSkillComponent : AreaScopeSkillComponent
{
	public override Vector2 center {
        get {
            return lastCenterPosition;
        }
    }
	
    Dictionary<string, UniSplineComponent> _paths;
    Dictionary<string, UniSplineComponent> paths {
        get {
            // The map's paths are fetched once and then reused.
            if (_paths == null) {
                _paths = DisposableSingleton<MissionController>.instance.map.paths;
            }
            return _paths;
        }
    }
    Vector2 lastCenterPosition;
    public float distanceLimit {
        get {
			return skill.datamodel.scope.distanceLimit;
        }
    }

    public void SetNewRandomPosition() {
        if (DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA)) {
			lastCenterPosition = GetRandomPointFromArenaMap();
		}
		else {
			lastCenterPosition = GetRandomPointFromMap();
		}
		
		skill.skillParams = new SkillParams(lastCenterPosition);
    }
    
    private Vector2 GetRandomPointFromMap() {
        if (paths == null || paths.Count == 0) {
            Log.Error("Current map doesn't have paths. Unable to fetch point from map");
            return Vector2.zero;
        }
        UniSplineComponent randomPath = paths.GetRandomElement();

        float localDistanceLimit = skill.datamodel.scope.distanceLimit;
        // The distance limit trims both ends of the path as a fraction of its length: 0.1 picks a
        // position between 10% and 90% of the way along it.
        float randomTValue = UnityEngine.Random.Range(localDistanceLimit, 1f- localDistanceLimit);

        BaseSpline.SplineIterator iterator = randomPath.Spline.GetIterator();
        iterator.SetOffset(randomPath.Spline.Length* randomTValue);

        Vector2 randomPosition = iterator.GetPosition();
        Vector2 tangent = iterator.GetTangent();

        // The tangent turned a quarter turn gives the sideways direction, and the point is moved
        // up to 35 units either way along it.
        Vector2 normalizedTangent = new Vector3(tangent.y, -tangent.x).normalized;

        float angleOffset = 35f * (2f * UnityEngine.Random.value - 1f);
        return VectorUtils.GetPosition2D(randomPosition + normalizedTangent * angleOffset);
    }

    private Vector2 GetRandomPointFromArenaMap() {
        Vector2 mapSize = DisposableSingleton<MissionController>.instance.map.mapSize;
		Vector2 target = Vector3.zero;

        float localDistanceLimit = distanceLimit;
        // Here the limit is a fraction of the map size: a width of 20 with limit 0.1 keeps x
        // between 2 and 18.
        float newMapMinX = mapSize.x * localDistanceLimit;
        float newMapMinY = mapSize.y * localDistanceLimit;

        int intents = 0;
        for (; intents < 100; intents++) {
            NavMesh2DNode randomPath = DisposableSingleton<MissionController>.instance.map.currentNavMeshInstance.NavMesh2DNodes.GetRandomElement();
			target = VectorUtils.GetPosition2D(randomPath.position);

			if (target.x >= newMapMinX && target.x <= mapSize.x - newMapMinX && target.y >= newMapMinY && target.y <= mapSize.y - newMapMinY) {
				break;
			}
		}
		
		// After 100 misses, the last node tried is returned anyway, outside the margin.
		if (intents >= 100) {
			Log.Error("Unable to find random point in map. intents: {0}. Returning last fetched", intents + 1);
		}

        return target;
    }

    public override void ShowDistanceLimit() {
        if (distanceLimit <= 0f || skill.interacterEntity == null) {
            return;
        }
        base.ShowDistanceLimit();
    }

    protected override void OnDrawGizmos() {
    }
}
