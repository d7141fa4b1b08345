using UnityEngine;

public class ShaderAssign : MonoBehaviour 
{
	void OnEnable()
	{
		Material mat = new Material(Shader.Find("Standard"));
		GetComponent<Renderer>().sharedMaterial = mat;
	}
}
