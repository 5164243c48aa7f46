// Stand-in for the engine's Material: keeps its shader, colour and texture properties by name; draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();
		private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Shader shader;

		internal Material(Shader shader)
		{
			this.shader = shader;
			name = "";
			colors["_Color"] = Color.white;
			textures["_MainTex"] = null;
		}

		/// A copy with the same shader and properties.
		internal Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		/// True for the shader's standard colour and texture, and for any property that was set.
		public bool HasProperty(string propertyName)
		{
			return colors.ContainsKey(propertyName) || textures.ContainsKey(propertyName);
		}

		public Color GetColor(string propertyName)
		{
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : new Color(0f, 0f, 0f, 0f);
		}

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}

		private Texture GetTexture(string propertyName)
		{
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}
	}
}
