// Stand-in for the engine's GUIText: keeps its text and material; draws nothing.
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material(Shader.Find("GUI/Text Shader"));
	}
}
