using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives the widgets on its object the colours of the player's side (light or dark): labels,
/// sprites, buttons, sprite renderers, textures and mesh renderers. SetSide changes the side for
/// every such controller at once; a controller also takes the side in force when it is enabled.
/// </summary>
public class ForceSideUIController : MonoBehaviour
{
	public static readonly Color LIGHT_SIDE_SPRITE_NORMAL = new Color(0.35f, 0.7f, 1f, 1f);
	public static readonly Color DARK_SIDE_SPRITE_NORMAL = new Color(0.95f, 0.2f, 0.15f, 1f);
	public static readonly Color LIGHT_SIDE_SPRITE_HOVER = new Color(0.55f, 0.82f, 1f, 1f);
	public static readonly Color DARK_SIDE_SPRITE_HOVER = new Color(1f, 0.4f, 0.35f, 1f);
	public static readonly Color LIGHT_SIDE_SPRITE_PRESSED = new Color(0.2f, 0.45f, 0.75f, 1f);
	public static readonly Color DARK_SIDE_SPRITE_PRESSED = new Color(0.7f, 0.1f, 0.08f, 1f);
	public static readonly Color LIGHT_SIDE_SPRITE_DISABLED = new Color(0.5f, 0.5f, 0.5f, 1f);
	/// <summary>
	/// Both sides share the same grey when disabled.
	/// </summary>
	public static readonly Color DARK_SIDE_SPRITE_DISABLED = new Color(0.5f, 0.5f, 0.5f, 1f);

	/// <summary>
	/// Static, so the side outlives any single controller; a controller that is enabled later picks
	/// it up in OnEnable.
	/// </summary>
	private static ForceSide _currentForceSide = ForceSide.LIGHT_SIDE;
	private static readonly List<ForceSideUIController> controllers = new List<ForceSideUIController>();

	/// <summary>The side the UI shows.</summary>
	public static ForceSide currentForceSide
	{
		get { return _currentForceSide; }
	}

	/// <summary>
	/// Shows side on every side-coloured widget.
	/// </summary>
	public static void SetSide(ForceSide side)
	{
		_currentForceSide = side;
		// Walks a copy, so a controller that is added or destroyed during an update does not break
		// the loop.
		foreach (ForceSideUIController controller in controllers.ToArray())
		{
			// Skips null entries, which by Unity's == also covers destroyed objects.
			if (controller != null)
			{
				controller.UpdateSide(side);
			}
		}
	}

	protected void Awake()
	{
		// Registered in Awake rather than OnEnable, so disabled controllers still follow SetSide.
		// An object that is never activated never runs Awake and never registers.
		controllers.Add(this);
	}

	protected void OnEnable()
	{
		// Applies the side in force on every enable, which covers a controller woken after the
		// last SetSide.
		UpdateSide(_currentForceSide);
	}

	protected void OnDestroy()
	{
		controllers.Remove(this);
	}

	/// <summary>
	/// Colours the widgets on this object for forceSide.
	/// </summary>
	public virtual void UpdateSide(ForceSide forceSide)
	{
		// Only components on this object are coloured, not those on its children.
		foreach (UILabel label in GetComponents<UILabel>())
		{
			ConfigureLabel(label, forceSide);
		}
		foreach (UISprite sprite in GetComponents<UISprite>())
		{
			ConfigureSprite(sprite, forceSide);
		}
		foreach (UIButton button in GetComponents<UIButton>())
		{
			ConfigureButton(button, forceSide);
		}
		foreach (SpriteRenderer spriteRenderer in GetComponents<SpriteRenderer>())
		{
			ConfigureSpriteRenderer(spriteRenderer, forceSide);
		}
		foreach (UITexture texture in GetComponents<UITexture>())
		{
			ConfigureTexture(texture, forceSide);
		}
		foreach (MeshRenderer meshRenderer in GetComponents<MeshRenderer>())
		{
			ConfigureMeshRenderer(meshRenderer, forceSide);
		}
	}

	protected virtual void ConfigureLabel(UILabel label, ForceSide forceSide)
	{
		label.color = Normal(forceSide);
	}

	protected virtual void ConfigureSprite(UISprite sprite, ForceSide forceSide)
	{
		sprite.color = Normal(forceSide);
	}

	protected virtual void ConfigureButton(UIButton button, ForceSide forceSide)
	{
		bool dark = forceSide == ForceSide.DARK_SIDE;
		button.defaultColor = Normal(forceSide);
		button.hover = dark ? DARK_SIDE_SPRITE_HOVER : LIGHT_SIDE_SPRITE_HOVER;
		button.pressed = dark ? DARK_SIDE_SPRITE_PRESSED : LIGHT_SIDE_SPRITE_PRESSED;
		button.disabledColor = dark ? DARK_SIDE_SPRITE_DISABLED : LIGHT_SIDE_SPRITE_DISABLED;
		// Reapplies the colour for the button's current enabled state from the values just set.
		button.UpdateColor(button.enabled, true);
	}

	protected virtual void ConfigureSpriteRenderer(SpriteRenderer spriterRenderer, ForceSide forceSide)
	{
		spriterRenderer.color = Normal(forceSide);
	}

	protected virtual void ConfigureTexture(UITexture texture, ForceSide forceSide)
	{
		texture.color = Normal(forceSide);
	}

	protected virtual void ConfigureMeshRenderer(MeshRenderer meshRenderer, ForceSide forceSide)
	{
		// Renderer.material gives this renderer its own material instance, so other renderers that
		// share the material are not recoloured.
		meshRenderer.material.color = Normal(forceSide);
	}

	private static Color Normal(ForceSide forceSide)
	{
		return forceSide == ForceSide.DARK_SIDE ? DARK_SIDE_SPRITE_NORMAL : LIGHT_SIDE_SPRITE_NORMAL;
	}
}
