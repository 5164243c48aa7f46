/*
 * Moves itself to a tapped position and plays sound and animation feedback there. It picks terrain
 * feedback for taps off the path and path feedback for taps on it. The components of each feedback
 * object are looked up once in Awake.
 */
using UnityEngine;

public class TerrainTapHandler : MonoBehaviour	{

	public GameObject mapTapGameObject;
	public GameObject pathTapGameObject;
	public bool useMapTap;

	private TapData terrainData;
	private TapData pathData;


	/// <summary>
	/// Either member may be null; Play skips whichever is missing, and the sound also depends on
	/// the global SFX setting.
	/// </summary>
	struct TapData{
		public AudioSource source;
		public TexturePackerAnimation tpa;
		
		public bool isSet{
			get{
				return source != null || tpa != null;
			}
		}

		public void Play(){
			if(source != null && Singleton<AudioManager>.instance.isSFXEnabled){
				source.Play();
			}

			if(tpa != null){
				tpa.Play(null, null);
			}
		}
	}

	private void Awake(){
		if(this.mapTapGameObject != null){
			this.terrainData.tpa = this.mapTapGameObject.GetComponent<TexturePackerAnimation>();
			this.terrainData.source = this.mapTapGameObject.GetComponent<AudioSource>();
		}

		if(this.pathTapGameObject != null){
			this.pathData.tpa = this.pathTapGameObject.GetComponent<TexturePackerAnimation>();
			this.pathData.source = this.pathTapGameObject.GetComponent<AudioSource>();
		}
	}
	public void reactToTap (Vector3 mousePosition, bool onPath) {
		this.transform.localPosition = VectorUtils.GetEntityPosition3D((Vector2)mousePosition);
		// Terrain feedback needs the map-tap flag; off-path taps without it fall to the path
		// branch, where onPath is false, so nothing plays.
		bool playTerrain = !onPath && this.useMapTap && this.terrainData.isSet;
		if(playTerrain){
			this.terrainData.Play();
		}
		else if(this.pathTapGameObject != null){
			bool playPath = onPath && this.pathData.isSet;
			if(playPath){
				this.pathData.Play();
			}
		}
	}
}
