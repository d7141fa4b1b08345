/*
 * Copies the MeshFilter's shared mesh into the CanvasRenderer every frame, in edit mode too, so
 * the mesh draws on a UI canvas with the given material.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class RenderMeshOnCanvas2 : MonoBehaviour {

	public Material material;

	void Update () {
		Mesh mesh = GetComponent<MeshFilter>().sharedMesh;
		CanvasRenderer cr = GetComponent<CanvasRenderer>();

		Vector3[] vertices = mesh.vertices;
		int[] triangles = mesh.triangles;
		Vector3[] normals = mesh.normals;
		Vector2[] uv = mesh.uv;

		List<UIVertex> vList = new List<UIVertex>();

		// Walking the indices backward reverses each triangle's winding. Adding the first corner
		// twice turns each triangle a,b,c into the four vertices c,b,a,a.
		for (int i = triangles.Length - 1; i >= 0; i--) {
			UIVertex uiv = new UIVertex () {position = vertices [triangles[i]], uv0 = uv[triangles[i]], normal = normals[triangles[i]]};
			vList.Add (uiv);
			if (i % 3 == 0){
				vList.Add (uiv);
			}
		}
			
		cr.Clear ();
		cr.SetMaterial (material, null);
		cr.SetVertices (vList);
	}

	void OnDisable () {
		CanvasRenderer cr = GetComponent<CanvasRenderer>();
		cr.Clear ();
	}

}
