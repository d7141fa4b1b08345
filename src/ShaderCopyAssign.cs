/*
 * Switches the renderer's shared material to the Standard shader when enabled, which affects every
 * renderer using that material.
 */
using UnityEngine;

public class ShaderCopyAssign : MonoBehaviour 
{
	void OnEnable()
	{
		Renderer myRenderer = GetComponent<Renderer>();
		Material mat = myRenderer.sharedMaterial;
		mat.shader = Shader.Find("Standard");
	}
}
