/*
 * Draws one frame of a texture-atlas animation on a quad mesh that lies flat in the object's XZ
 * plane. The JSON in metadata is parsed into a DataObject of frame rectangles and atlas metadata,
 * and this parse must happen before any mesh or frame call. Awake parses the data and builds the
 * mesh, and Start renders the frame held in frame. RenderFrame later swaps the vertices and UVs
 * for any frame index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TexturePackerSprite : MonoBehaviour {
	public Material atlasMaterial;
	public TextAsset metadata;
	public int frame;

	MeshFilter currentMeshFilter;
	MeshRenderer currentMeshRenderer;
	protected DataObject dataObject;
	Mesh mesh;
	/// <summary>
	/// Two triangles, 0-2-1 and 0-3-2, over the four corners that GetVertices and GetUVS list in
	/// bottom-left, bottom-right, top-right, top-left order.
	/// </summary>
	int[] triangles = new int[6]{0,2,1,0,3,2};

	public int frameCount {
		get {
			return dataObject.frameCount;
		}
	}

	protected void Configure(string jsondatastring) {

		dataObject = TexturePackerParserAdaptor.Parse(jsondatastring);

		if(dataObject.framesList.Count <=0 ) {
			Log.Error("ERROR: Parsed an empty frames animation in {0}",this);
		}
	}



	/// <summary>
	/// Reuses a MeshFilter and MeshRenderer already on the object or adds them, then installs a new
	/// empty Mesh and the atlas material. A missing DataObject is logged, but the mesh is still
	/// created.
	/// </summary>
	protected void CreateMesh()  {
		if( dataObject == null ) {
			Log.Error("DataObject in {0}, is not set",this);
		}
		mesh = new Mesh();
		currentMeshFilter = gameObject.GetComponent <MeshFilter>();
		if( currentMeshFilter == null ) {
			currentMeshFilter = gameObject.AddComponent<MeshFilter>();
		}
		currentMeshFilter.mesh = mesh;
		currentMeshRenderer = gameObject.GetComponent<MeshRenderer>();

		if(currentMeshRenderer == null ) {
			currentMeshRenderer = gameObject.AddComponent<MeshRenderer>();
		}
		currentMeshRenderer.useLightProbes = false;
		currentMeshRenderer.castShadows = false;
		currentMeshRenderer.receiveShadows = false;
		currentMeshRenderer.material = atlasMaterial;
	}


	protected void ClearMesh() {
		mesh.Clear();
	}

	protected void Init() {
		Configure(metadata.ToString());
		CreateMesh();
	}


	/// <summary>
	/// Re-parses metadata and reapplies the material but keeps the existing mesh, which shows the
	/// old geometry until RenderFrame runs again.
	/// </summary>
	public void Reload() {
		Configure(metadata.ToString());

		if( currentMeshRenderer == null ) {
			currentMeshRenderer = gameObject.GetComponent<MeshRenderer>();
		}
		currentMeshRenderer.material = atlasMaterial;
	}


	public void RenderFrame(int index) {
		// Wraps any index into 0..frameCount-1. With 5 frames, 7 gives 2, and -1 gives -1 % 5 =
		// -1, then +5 = 4. At least one frame is required because frameCount is the divisor.
		int checkedIndex = index % dataObject.frameCount;
		checkedIndex += checkedIndex >= 0 ? 0 : dataObject.frameCount;
		frame = checkedIndex;
		mesh.Clear();
		mesh.vertices = dataObject.GetVertices(checkedIndex).ToArray();
		mesh.uv = dataObject.GetUVS(checkedIndex).ToArray();
		mesh.triangles = triangles;
	}

	public void RenderFirstFrame() {
		RenderFrame(0);
	}


	public void RenderLastFrame() {
		RenderFrame(dataObject.frameCount - 1);
	}

	protected virtual void Awake() {
		Init();
	}
	protected virtual void Start() {
		RenderFrame(frame);
	}

	void OnDrawGizmos() {
		if( atlasMaterial == null || metadata == null ) {
			return;
		}
		// In the editor Awake may not have run, so the data and mesh are built on demand here.
		if( dataObject == null ) {
			Init();
		}

		Vector3 firstP = transform.TransformPoint(dataObject.meta.pivot3d + Vector3.zero);
		Vector3 secondP = transform.TransformPoint(dataObject.meta.pivot3d + Vector3.right);
		Vector3 thirdP = transform.TransformPoint(dataObject.meta.pivot3d + Vector3.forward + Vector3.right);
		Vector3 fourthP = transform.TransformPoint(dataObject.meta.pivot3d + Vector3.forward);
		Gizmos.DrawLine(firstP,secondP);
		Gizmos.DrawLine(secondP, thirdP);
		Gizmos.DrawLine(thirdP,fourthP);
		Gizmos.DrawLine(fourthP,firstP);
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.TransformPoint(Vector3.zero), 0.03f);

		// Outside play mode this redraws the mesh from frame, so edits to frame in the inspector
		// appear in the scene view.
		if(!Application.isPlaying) {
			RenderFrame(frame);
		}
	}

	public class FrameObject {

		public class Frame {
			public int x;
			public int y;
			public int w;
			public int h;
		}

		public class SpriteSourceSize {
			public int x;
			public int y;
			public int w;
			public int h;
		}

		public class SourceSize {
			public int w;
			public int h;
		}

		public List<Vector2> uvs;
		public Frame frame;
		public bool rotated;
		public bool trimmed;
		public SpriteSourceSize spriteSourceSize;
		public SourceSize sourceSize;

	}

	public class Meta {
		string _image;

		public class Size {
			public int w;
			public int h;
		}

		public string image {
			get {
				return _image;
			}
			set {
				_image = value;
			}
		}

		public string format;
		public Size size;
		public float scale;
		Vector2 _pivot;
		bool _IsSetPivot = false;
		public Vector2 pivot {
			get {
				// The pivot comes from the image name's prefix up to the first underscore and is
				// cached after the first read. For example, "c_hero.png" gives (-0.5, -0.5), which
				// centres the quad on the origin, while a name with no underscore or no known
				// prefix gives (0, 0).
				if(!_IsSetPivot) {
					string target = null;
					string[] pivots = image.Split('_');
					if(pivots.Length >= 1) {
						target = pivots[0];
					}
					switch(target) {
					case "tl": 
						_pivot = new Vector2(0f, -1f);
						break;
					case "t":
						_pivot = new Vector2(-0.5f, -1f);
						break;
					case "tr":
						_pivot = new Vector2(-1f, -1f);
						break;
					case "l":
						_pivot = new Vector2(0f, -0.5f);
						break;
					case "c":
						_pivot = new Vector2(-0.5f, -0.5f);
						break;
					case "r":
						_pivot = new Vector2(-1f, -0.5f);
						break;
					case "bl":
						_pivot = new Vector2(0f, 0f);
						break;
					case "b":
						_pivot = new Vector2(-0.5f, 0f);
						break;
					case "br":
						_pivot = new Vector2(-1f, 0f);
						break;
					default:
						_pivot = new Vector2(0,0);
						break;
					}
					_IsSetPivot = true;
				}
				return _pivot;
			}
		}

		Vector3 _pivot3d;
		public Vector3 pivot3d {
			get {
				_pivot3d = new Vector3(pivot.x,0,pivot.y);
				return _pivot3d;
			}
		}

		public Meta() {

		}
		
	}

	public class DataObject {


		public List<FrameObject> framesList;
		public Meta meta;

		public int frameCount {
			get {
				return framesList.Count;
			}
		}

		public List<Vector2> GetUVS(int index) {
			return GetUVS(framesList[index]);
		}
		public List<Vector2> GetUVS(FrameObject fo) {
			// UVs are computed once per frame object and cached in fo.uvs.
			if(fo.uvs != null) {
				return fo.uvs;
			}

			List<Vector2> UVs = new List<Vector2>();
			// A rotated frame lies turned in the atlas, so its w extends along the atlas y axis
			// and its h along x, and the corner order begins at the frame's top-left in the atlas.
			if(fo.rotated) {
				UVs.Add(new Vector2((float)fo.frame.x/(float)meta.size.w,1 - (float)fo.frame.y/(float)meta.size.h));
				UVs.Add(new Vector2((float)fo.frame.x/(float)meta.size.w,1 - (float)(fo.frame.y + fo.frame.w)/(float)meta.size.h));
				UVs.Add(new Vector2((float)(fo.frame.x + fo.frame.h)/(float)meta.size.w,1 - (float)(fo.frame.y + fo.frame.w)/(float)meta.size.h));
				UVs.Add(new Vector2((float)(fo.frame.x + fo.frame.h)/(float)meta.size.w,1 - (float)fo.frame.y/(float)meta.size.h));
			} else {
				// Pixel rectangles become 0..1 texture coordinates with y flipped; for example, a
				// 32x32 frame at (64, 0) in a 128x128 atlas spans u 0.5..0.75 and v 0.75..1.
				UVs.Add(new Vector2((float)fo.frame.x/(float)meta.size.w,1 - (float)(fo.frame.y + fo.frame.h)/(float)meta.size.h));
				UVs.Add(new Vector2((float)(fo.frame.x + fo.frame.w)/(float)meta.size.w,1 - (float)(fo.frame.y + fo.frame.h)/(float)meta.size.h));
				UVs.Add(new Vector2((float)(fo.frame.x + fo.frame.w)/(float)meta.size.w,1 - (float)fo.frame.y/(float)meta.size.h));
				UVs.Add(new Vector2((float)fo.frame.x/(float)meta.size.w,1 - (float)fo.frame.y/(float)meta.size.h));
			}
			
			fo.uvs = UVs;

			return fo.uvs;
		}

		public List<Vector3> GetVertices(int index) {
			return GetVertices(framesList[index]);
		}
		public List<Vector3> GetVertices(FrameObject fo) {
			List<Vector3> vertices = new List<Vector3>();
			// Places the trimmed rectangle inside a unit square that stands for the untrimmed
			// source, with y flipped. For example, source 100x100 with trim offset (10, 20) and
			// size 50x40 gives size (0.5, 0.4) and origin (0.1, 0.4), so before the pivot is added
			// the quad spans X 0.1..0.6 and Z 0.4..0.8.
			Vector2 _vertSize = new Vector2((float)fo.spriteSourceSize.w/(float)fo.sourceSize.w,(float)fo.spriteSourceSize.h/(float)fo.sourceSize.h);
			Vector2 _vertOrigin = new Vector2((float)fo.spriteSourceSize.x/(float)fo.sourceSize.w,1-(float)fo.spriteSourceSize.y/(float)fo.sourceSize.h - _vertSize.y);
			vertices.Add(new Vector3(_vertOrigin.x + meta.pivot.x,0,_vertOrigin.y + meta.pivot.y));
			vertices.Add(new Vector3(_vertOrigin.x + _vertSize.x + meta.pivot.x,0,_vertOrigin.y + meta.pivot.y));
			vertices.Add(new Vector3(_vertOrigin.x + _vertSize.x + meta.pivot.x,0,_vertOrigin.y + _vertSize.y + meta.pivot.y));
			vertices.Add(new Vector3(_vertOrigin.x + meta.pivot.x,0,_vertOrigin.y + _vertSize.y + meta.pivot.y));

			return vertices;
		}
	}
}
