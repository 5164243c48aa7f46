/*
 * Pulses each mesh of a 3D character toward blue and back in an endless loop while the slow effect
 * is shown. When destroyed, it kills those tweens and resets every mesh colour to white.
 */
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using System.Collections.Generic;
using UnityEngine;


public class SlowStatusSpecialEffectBehaviour : StatusSpecialEffectBehaviour
{
	private List<Tweener> tweenerList = new List<Tweener>();

	public SlowStatusSpecialEffectBehaviour()
	{
	}

	private Color targetColor { get { return Color.blue; } }

	protected override void Init()
	{
		// Only Character3DAssetController exposes meshes, so characters with other asset
		// controllers get no tint and no tweeners.
		if (!(characterEntity.assetController is Character3DAssetController))
		{
			return;
		}

		var assetController = (characterEntity.assetController as Character3DAssetController);
		var meshes = assetController.meshes;

		foreach(var mesh in meshes)
		{
			// Loops(-1, Yoyo) repeats forever, fading _Color toward blue over 0.3 seconds and back
			// again, so only the Kill calls in OnDestroy end it.
			var tweener = HOTween.To(
				mesh.renderer.material
				, 0.3f
				, new TweenParms()
				.Prop("color", new PlugSetColor(targetColor).Property("_Color"))
				.Loops(-1, LoopType.Yoyo)
			);

			tweenerList.Add(tweener);
		}
	}

	virtual protected void OnDestroy()
	{
		foreach (var tweener in tweenerList)
		{
			tweener.Kill();
		}

		tweenerList.Clear();

		var assetController = (characterEntity.assetController as Character3DAssetController);
		if (assetController == null)
		{
			return;
		}
		var meshes = assetController.meshes;
		
		foreach(var mesh in meshes)
		{
			mesh.renderer.material.color = Color.white;
		}
	}
}
