/*
 * Gives the renderer a new Standard-shader material while enabled and destroys that material on
 * disable.
 */
using UnityEngine;

public class ShaderAssign : MonoBehaviour 
{
	Material mat;
	
	void OnEnable()
	{
		mat = new Material(Shader.Find("Standard"));
		GetComponent<Renderer>().sharedMaterial = mat;
	}
	
	void OnDisable()
	{
		Destroy(mat);
	}
}
