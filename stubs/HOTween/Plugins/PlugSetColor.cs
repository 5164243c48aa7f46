// Stand-in for HOTween's PlugSetColor: tweens a named colour of a Material (through GetColor/SetColor).
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	public class PlugSetColor : ABSTweenPlugin
	{
		readonly Color endValue;
		string colorName = "_Color";
		Material material;
		Color start;

		public PlugSetColor(Color endValue) : base(null, false)
		{
			this.endValue = endValue;
		}

		/// Names the material's colour to tween ("_Color" unless set).
		public PlugSetColor Property(string colorName)
		{
			this.colorName = colorName;
			return this;
		}

		internal override bool Bind(object target, string propName)
		{
			material = target as Material;
			if (material == null)
			{
				Debug.LogWarning("HOTween: PlugSetColor needs a Material target, not " + target.GetType().Name);
				return false;
			}
			this.target = target;
			return true;
		}

		internal override void Startup()
		{
			start = material.GetColor(colorName);
		}

		internal override void Apply(float factor)
		{
			material.SetColor(colorName, new Color(
				start.r + (endValue.r - start.r) * factor,
				start.g + (endValue.g - start.g) * factor,
				start.b + (endValue.b - start.b) * factor,
				start.a + (endValue.a - start.a) * factor));
		}
	}
}
