/*
 * The first instance becomes a global lookup from each prepared sprite's name to the sprite, and
 * any later instance destroys its own object. Callers can look up by exact name or by the part
 * after the last slash.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteProvider : MonoBehaviour 
{	
	public static SpriteProvider Instance;
	public Sprite[] preparedSprite;
	
	private Dictionary<string, Sprite> spriteStock;
	
	
	void Awake()
	{
		// A second instance destroys its GameObject, so Instance keeps pointing to the first one.
		if(Instance != null)
		{
			Destroy(gameObject);
			return;
		}
		
		Instance = this;
		
		PreparedSpriteToStock();
	}
	
	void OnEnable()
	{
		// Deactivates its own object whenever it is enabled; lookups only read the dictionary, so
		// they still work.
		gameObject.SetActive(false);
	}
	
	void PreparedSpriteToStock()
	{
		foreach(Sprite spr in preparedSprite)
		{
			InsertSprite(spr);
		}
	}
	
	void InsertSprite(Sprite spr)
	{
		if(spriteStock == null)
		{
			spriteStock = new Dictionary<string, Sprite>();
		}
		
		// When names repeat, the sprite later in the array replaces the earlier one.
		spriteStock[spr.name] = spr;
	}
	
	public Sprite GetSprite(string spriteName)
	{
		// Unknown names return null.
		if(spriteStock.ContainsKey(spriteName))
		{
			return spriteStock[spriteName];
		}
		else
		{
			return null;
		}
	}
	
	//'/'가 붙은 이름에서 경로를 무시하고 뒤의 이름만 가지고 검색해옴
	public Sprite GetSpriteIgnorePath(string spriteName)
	{
		// E.g. ui/icons/star is looked up as star, and a name with no slash is used whole.
		int slashIndex = spriteName.LastIndexOf("/");
		
		string ignoredPathName;
		
		if(slashIndex < 0)
		{
			ignoredPathName = spriteName;
		}
		else
		{
			ignoredPathName = spriteName.Substring(slashIndex + 1);
		}
		
		if(spriteStock.ContainsKey(ignoredPathName))
		{
			return spriteStock[ignoredPathName];
		}
		else
		{
			return null;
		}
	}
}
