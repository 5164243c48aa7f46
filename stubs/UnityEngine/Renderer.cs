// Stand-in for the engine's Renderer: keeps its materials and settings; draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool castShadows = true;
		public bool receiveShadows = true;
		public bool useLightProbes;

		private Material[] shared = new Material[] { new Material(Shader.Find("Diffuse")) };
		/// The instance id of the renderer whose copies these are (0: none); a clone made by Instantiate makes its own in turn.
		private int instancedFor;

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set
			{
				Material[] updated = shared.Length == 0 ? new Material[1] : (Material[])shared.Clone();
				updated[0] = value;
				shared = updated;
				instancedFor = 0;
			}
		}

		/// The renderer's own copy of its materials, made on first use as in the engine.
		public Material material
		{
			get
			{
				MakeInstances();
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				instancedFor = GetInstanceID();
			}
		}

		public Material[] materials
		{
			get
			{
				MakeInstances();
				return (Material[])shared.Clone();
			}
			set
			{
				shared = (Material[])value.Clone();
				instancedFor = GetInstanceID();
			}
		}

		private void MakeInstances()
		{
			if (instancedFor == GetInstanceID())
			{
				return;
			}
			Material[] copies = new Material[shared.Length];
			for (int i = 0; i < shared.Length; i++)
			{
				if (shared[i] != null)
				{
					copies[i] = new Material(shared[i]);
					copies[i].name = shared[i].name + " (Instance)";
				}
			}
			shared = copies;
			instancedFor = GetInstanceID();
		}
	}
}
