/*
 * Base class for quad meshes textured from a UI atlas. Start sets up the atlas, then the material,
 * then the mesh, in that order, because each step uses what the previous one produced. Subclasses
 * supply the atlas, the mesh arrays and their default quad size. They call base.Start before they
 * touch m_Mesh or m_SpriteDict.
 */
using UnityEngine;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////////////////////////

public abstract class FieldmapMeshBase : MonoBehaviour
{
	/////////////////////////////////////////////////////////////////////////////////////

	public Mesh m_Mesh;
	public Material m_Material;
	
	protected float m_ScaleX;
	protected float m_ScaleY;
	protected UIAtlas m_Atlas;
	/// <summary>
	/// The dictionary is keyed by sprite name; if two sprites share a name, the later one in
	/// spriteList wins.
	/// </summary>
	protected Dictionary<string, UIAtlas.Sprite> m_SpriteDict;

	/////////////////////////////////////////////////////////////////////////////////////
	// get/set.
	
	public float scaleX
	{
		get { return m_ScaleX; }
		set { m_ScaleX = value; }
	}
	public float scaleY
	{
		get { return m_ScaleY; }
		set { m_ScaleY = value; }
	}

	/////////////////////////////////////////////////////////////////////////////////////

	protected abstract UIAtlas GetAtlas();
	protected abstract void CreateMeshContents(out Vector3[] vertices, out Vector3[] normals, out Vector2[] uvs, out int[] triangles , out Color32[] colors);
	/// <summary>
	/// Subclasses set scaleX and scaleY to their fixed quad size here, and CreateMeshContents reads
	/// those values.
	/// </summary>
	public abstract void SetScaleDefault();
	
	/////////////////////////////////////////////////////////////////////////////////////

	protected virtual void Start()
	{
		SetupAtlas();
		SetupMaterial();
		SetupMesh();
	}
	
	protected virtual void Update()
	{
	}
	
	/////////////////////////////////////////////////////////////////////////////////////
	
	private void SetupAtlas()
	{
		m_Atlas = GetAtlas();
		// TexCoords makes each sprite's outer rect use normalized texture units, which subclasses
		// copy straight into the UVs.
		m_Atlas.coordinates = UIAtlas.Coordinates.TexCoords;
		
		m_SpriteDict = new Dictionary<string,  UIAtlas.Sprite>();
		
		foreach(UIAtlas.Sprite sprite in m_Atlas.spriteList)
		{
			m_SpriteDict[sprite.name] = sprite;
		}
	}
	
	private void SetupMaterial()
	{
		m_Material = m_Atlas.spriteMaterial;
		
		MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
		meshRenderer.material = m_Material;
	}
	
	private void SetupMesh()
	{
		// Unity's MeshFilter.mesh returns an instance owned by this renderer, so later vertex and
		// UV edits do not change the shared asset.
		m_Mesh = GetComponent<MeshFilter>().mesh;
		
		Vector3[] vertices = null;
		Vector3[] normals = null;
		Vector2[] uvs = null;
		int[] triangles = null;
		Color32[] colors = null;
		CreateMeshContents(out vertices, out normals, out uvs, out triangles, out colors);

		m_Mesh.vertices = vertices;
		m_Mesh.normals = normals;
		m_Mesh.uv = uvs;
		m_Mesh.triangles = triangles;
		m_Mesh.colors32 = colors;
		// The bounds must match the new vertices, both for culling and for FieldmapMeshBG's mesh
		// center.
		m_Mesh.RecalculateBounds();
		
		GetComponent<MeshFilter>().mesh = m_Mesh;
	}
}
