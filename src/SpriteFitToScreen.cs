/*
 * On enable, scales a sprite to fill the main orthographic camera's view. Height is the
 * orthographic size times scaleFit, and width follows the screen's aspect ratio.
 */
using UnityEngine;

public class SpriteFitToScreen : MonoBehaviour 
{
	public float scaleFit = 3.53f;
	
	void OnEnable () 
	{
		ResizeSpriteToScreen();
	}
	

	void ResizeSpriteToScreen() 
	{
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if(sr == null)
		{
			return;
		}
		
		transform.localScale = new Vector3(1,1,1);
		
		var width = sr.sprite.bounds.size.x;
        var height = sr.sprite.bounds.size.y;
 
        var worldScreenHeight = Camera.main.orthographicSize * scaleFit;
        // E.g. size 5, scaleFit 3.53 and a 1920×1080 screen give a height of 17.65 and a width of
        // about 31.38 world units.
        var worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
 
        transform.localScale = new Vector3(
            worldScreenWidth / width,
            worldScreenHeight / height,
            1);
	}
}
