/*
 * Makes a 3D character glow by looping a yoyo tween on each material's _AdditiveColor toward a
 * third of targetColor, and on destroy kills the tweens and resets the color to black.
 * characterEntity must be assigned before Start, because Start and OnDestroy both read its asset
 * controller; non-3D controllers get no effect.
 */
using UnityEngine;
using Holoville.HOTween;
using System.Collections.Generic;
using Holoville.HOTween.Plugins.Core;
using Holoville.HOTween.Plugins;

public class ColorTweenEffect : MonoBehaviour 
{
	CharacterEntity _characterEntity;
	public CharacterEntity characterEntity
	{
		get
		{
			return _characterEntity;
		}
		set
		{
			_characterEntity = value;	
		}	
	}
	
	private List<Tweener> tweenerList = new List<Tweener>();
	
	Color _targetColor = Color.white;
	public Color targetColor 
	{
		get 
		{
			return _targetColor;
		}
		set 
		{
			_targetColor = value;
		}
	}
	
	void Start()
    {
		if (!(characterEntity.assetController is Character3DAssetController)) 
        {
			return;
		}
		foreach (SkinnedMeshRenderer mesh in (characterEntity.assetController as Character3DAssetController).meshes) 
        {
			foreach (Material m in mesh.renderer.materials) 
            {
				// The first material without _AdditiveColor ends the whole loop, so meshes and
				// materials after it are not tweened.
				if (!m.HasProperty("_AdditiveColor")) 
                {
					return;
				}
				// Each leg lasts 0.3 s, and a loop count of -1 with Yoyo keeps the tween going
				// back and forth until it is killed.
				tweenerList.Add(
					HOTween.To(m, 0.3f, 
						new TweenParms()
						.Prop("color", 
                              new PlugSetColor(targetColor/3).Property("_AdditiveColor"))
						.Loops(-1, LoopType.Yoyo)
					)
				);
			}
		}
	}
	
	private void OnDestroy()
    {
        // Kill all tweeners
		foreach(Tweener tweener in tweenerList)
		{
			// Tweens are killed before the reset so a running tween cannot overwrite the black
			// color set below.
			tweener.Kill();
		}
		tweenerList.Clear();
		
		if (!(characterEntity.assetController is Character3DAssetController)) 
        {
			return;
		}
		foreach (SkinnedMeshRenderer mesh in (characterEntity.assetController as Character3DAssetController).meshes) 
        {
			foreach (Material m in mesh.renderer.materials) 
            {
				if (!m.HasProperty("_AdditiveColor")) 
                {
					return;
				}
				m.SetColor("_AdditiveColor", Color.black);
			}
		}
	}
}
