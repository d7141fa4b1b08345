/*
 * Every LateUpdate, in the editor too, copies the MeshFilter's shared mesh and the MeshRenderer's
 * shared materials onto the CanvasRenderer so UI draws them; disabling empties the CanvasRenderer.
 */
using UnityEngine;
using UnityEngine.Rendering;

	[RequireComponent(typeof(CanvasRenderer))]
	[ExecuteInEditMode]
	public class MeshRendererToCanvasRenderer : MonoBehaviour
	{
		void LateUpdate ()
		{
			var meshFilter = GetComponent<MeshFilter>();
			var meshRenderer = GetComponent<MeshRenderer>();
			var canvasRenderer = GetComponent<CanvasRenderer>();
			Mesh mesh = meshFilter.sharedMesh;
			canvasRenderer.SetMesh(mesh);
			Material[] materials = meshRenderer.sharedMaterials;
			// Material slots are resized only when the count differs, then filled by index.
			if (canvasRenderer.materialCount != materials.Length) {
				canvasRenderer.materialCount = materials.Length;
			}
			for(int i=0; i<materials.Length; i++) {
				canvasRenderer.SetMaterial(materials[i], i);
			}
		}
		
		void OnDisable()
		{
			CanvasRenderer canvasRenderer = GetComponent<CanvasRenderer>();
			canvasRenderer.SetMesh(null);
			canvasRenderer.Clear ();
		}
	}
