/*
 * Keeps a static registry of item definitions, each a scene GameObject carrying this component and
 * keyed by its GameObject name. Awake adds each instance to the shared dictionary once the start
 * flag is set, and OnEnable then hides the object. MakeList must run after those Awake calls to
 * build the name-sorted lists, one overall and one per item type, which GetList then returns by
 * type.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class ItemStatic : MonoBehaviour {

	public static List<ItemStatic> list;
	public static List<ItemStatic> airgunList;
	public static List<ItemStatic> shotgunList;
	public static List<ItemStatic> scopeList;
	public static List<ItemStatic> bulletList;
	public static List<ItemStatic> gloveList;
	public static List<ItemStatic> licenseList;
	public static List<ItemStatic> airPistolList;
	public static List<ItemStatic> goggleList;
	
	public static Dictionary<string, ItemStatic> dict;
	
	public DCItemType itemType;
	public string itemName;

	public ItemOption itemOption;

	public GameObject playablePrefab;
	public string playablePrefabPath;
	public GameObject playablePrefab2;
	public string playablePrefab2Path;
	public Material playableMat;
	public string playableMatPath;

	public GameObject showcasePrefab;
	public string showcasePrefabPath;

	public int limitLicense = 0;

	public DCCost cost;
	
	public bool isAdFreeAvailable;

	/// <summary>
	/// Registration is skipped until the start flag is set; on a duplicate name the first
	/// registered item stays and later ones are ignored.
	/// </summary>
	void Awake(){
		if(!StartFlag.isStart) return;
		if(dict == null){
			dict = new Dictionary<string, ItemStatic>();
		}
		if(!dict.ContainsKey(this.gameObject.name))
			dict.Add(this.gameObject.name, this);
	}
	
	void OnEnable(){
		// The object deactivates itself as soon as it is enabled; Awake has already run by then,
		// so the item stays registered while hidden.
		this.gameObject.SetActive(false);
	}

	public static void MakeList(){
		if(dict != null){
			// Each list is rebuilt from the dictionary sorted by name, so calling MakeList again
			// picks up items registered since; if the dictionary is null, every list keeps its
			// previous value.
			list = dict.OrderBy(kp => kp.Key).Select(kp => kp.Value).ToList();
			airgunList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Airgun).Select(pair => pair.Value).ToList();
			shotgunList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Shotgun).Select(pair => pair.Value).ToList();
			scopeList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Scope).Select(pair => pair.Value).ToList();
			bulletList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Bullet).Select(pair => pair.Value).ToList();
			gloveList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Glove).Select(pair => pair.Value).ToList();
			airPistolList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Airpistol).Select(pair => pair.Value).ToList();
			goggleList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Goggle).Select(pair => pair.Value).ToList();

			licenseList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.License).Select(pair => pair.Value).ToList();
		}
	}

	public static List<ItemStatic> GetList(DCItemType itemType){
		switch(itemType){
			case DCItemType.Airgun:
				return airgunList;
			case DCItemType.Shotgun:
				return shotgunList;
			case DCItemType.Scope:
				return scopeList;
			case DCItemType.Bullet:
				return bulletList;
			case DCItemType.Glove:
				return gloveList;
			case DCItemType.License:
				return licenseList;
			case DCItemType.Airpistol:
				return airPistolList;
			case DCItemType.Goggle:
				return goggleList;
		}
		// Types with no list, and any type before MakeList has run, yield null.
		return null;
	}
}
