/*
 * Scrolls the renderer's main texture offset by speed per second, starting from zero on each
 * enable. Taking % 1 keeps each component between -1 and 1.
 */
using UnityEngine;

public class DCTextureTilingAnim : MonoBehaviour {
	public Renderer render;

	public Vector2 speed;
	private Vector2 currentOffset;

	void OnEnable()
	{
		currentOffset = Vector2.zero;
	}
	void Update () {
		currentOffset = currentOffset + speed*Time.smoothDeltaTime;
		currentOffset = new Vector2(currentOffset.x%1.0f,currentOffset.y%1.0f);
		render.material.SetTextureOffset("_MainTex",currentOffset);
	}
}
