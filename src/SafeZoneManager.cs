/*
 * Builds a rectangle matching the game camera's visible area, shrinks it by a border and centres
 * it on the camera tripod. It tests points against that rectangle and draws it as an editor gizmo.
 */
using UnityEngine;

public class SafeZoneManager : DisposableSingleton<SafeZoneManager> {
	
	public float border = 160f;

	private Rect _rect = new Rect();

	#region script

	public Rect rect {
		get {
			// Recomputed on every access: orthographic size 540 and aspect 16/9 give 1920 by 1080,
			// and a border of 160 leaves 1760 by 920, trimming 80 units per side.
			this._rect.size = new Vector2 (DisposableSingleton<Director>.instance.camerasOrthographicSize * DisposableSingleton<Director>.instance.camerasAspect * 2f,
				DisposableSingleton<Director>.instance.camerasOrthographicSize * 2f);

			this._rect.size -= Vector2.one * this.border;
			this._rect.center = DisposableSingleton<Director>.instance.miniGameCameraTripod.position;

			return this._rect;
		}
	}

	public bool IsInSafeZone(Vector2 p)
	{			
		return this.rect.Contains (p);
	}
	#endregion

	#region MonoBehaviour
	private void OnDrawGizmos()
	{
		if(Singleton<InitializationManager>.instance.CurrentState != InitializationManager.State.OnlineReady || DisposableSingleton<MissionController>.instance.map == null) { return; }

		Gizmos.color = Color.green;

		Rect rect = this.rect;
		Gizmos.DrawWireCube (VectorUtils.GetPosition3D (rect.center), VectorUtils.GetPosition3D (this.rect.size));
	}
	#endregion
}
