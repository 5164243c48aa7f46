/*
 * Replaces the base class's side styling with colors set in the inspector. Each Configure override
 * uses the dark-side color for DARK_SIDE and the light-side color for any other side, covering
 * labels, sprites, buttons, sprite renderers, textures and mesh renderers.
 */
using UnityEngine;

public class ForceSideCustomColorUIController : ForceSideUIController
{
    /// <summary>
    /// Each field defaults to the base class's sprite color constant for the same side and state.
    /// </summary>
    public Color lightSideColorNormal = LIGHT_SIDE_SPRITE_NORMAL;
    public Color darkSideColorNormal = DARK_SIDE_SPRITE_NORMAL;
    public Color lightSideColorHover = LIGHT_SIDE_SPRITE_HOVER;
    public Color darkSideColorHover = DARK_SIDE_SPRITE_HOVER;
    public Color lightSideColorPressed = LIGHT_SIDE_SPRITE_PRESSED;
    public Color darkSideColorPressed = DARK_SIDE_SPRITE_PRESSED;
    public Color lightSideColorDisabled = LIGHT_SIDE_SPRITE_DISABLED;
    public Color darkSideColorDisabled = DARK_SIDE_SPRITE_DISABLED;

    protected override void ConfigureLabel(UILabel label, ForceSide forceSide)
    {
        label.color = (forceSide == ForceSide.DARK_SIDE) ? darkSideColorNormal : lightSideColorNormal;
    }

    protected override void ConfigureSprite(UISprite sprite, ForceSide forceSide)
    {
        sprite.color = (forceSide == ForceSide.DARK_SIDE) ? darkSideColorNormal : lightSideColorNormal;
    }

    protected override void ConfigureButton(UIButton button, ForceSide forceSide)
    {
        // Only buttons whose tween target has a UISprite are recolored; others keep their colors.
        if (button.tweenTarget.GetComponent<UISprite>() == null)
        {
            return;
        }

        if (forceSide == ForceSide.DARK_SIDE)
        {
            button.hover = darkSideColorHover;
            button.pressed = darkSideColorPressed;
            button.disabledColor = darkSideColorDisabled;
            button.defaultColor = darkSideColorNormal;
        }
        else
        {
            button.hover = lightSideColorHover;
            button.pressed = lightSideColorPressed;
            button.disabledColor = lightSideColorDisabled;
            button.defaultColor = lightSideColorNormal;
        }
        // Applies the new colors immediately for the button's current enabled state.
        button.UpdateColor(button.enabled, true);
    }

    protected override void ConfigureSpriteRenderer(SpriteRenderer spriterRenderer, ForceSide forceSide)
    {
        spriterRenderer.color = (forceSide == ForceSide.DARK_SIDE) ? darkSideColorNormal : lightSideColorNormal;
    }

    protected override void ConfigureTexture(UITexture texture, ForceSide forceSide)
    {
        texture.color = (forceSide == ForceSide.DARK_SIDE) ? darkSideColorNormal : lightSideColorNormal;
    }

    protected override void ConfigureMeshRenderer(MeshRenderer meshRenderer, ForceSide forceSide)
    {
        // Reading .material gives this renderer its own material instance, so the color change
        // doesn't spread to other renderers sharing the material.
        meshRenderer.material.color = (forceSide == ForceSide.DARK_SIDE) ? darkSideColorNormal : lightSideColorNormal;
    }
}
