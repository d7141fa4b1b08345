/*
 * Each frame, clears one reused Mesh, fills it from the public vertex, UV and triangle arrays, and
 * passes it to the CanvasRenderer. Start must run first to create the mesh and set the material.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasMesh : MonoBehaviour {

	public CanvasRenderer CanvasRenderer;
	public Material Material;
	Mesh mesh;
	public Vector3[] newVertices;
	public Vector2[] newUV;
	public int[] newTriangles;
	
	// Use this for initialization
	void Start () {
		mesh = new Mesh();
		CanvasRenderer.SetMaterial(Material, null);
	}
	
	// Update is called once per frame
	void Update () {
		mesh.Clear();
		
		mesh.vertices = newVertices;
		mesh.uv = newUV;
		mesh.triangles = newTriangles;
		
		CanvasRenderer.SetMesh(mesh);
	}
}
