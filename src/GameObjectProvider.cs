/*
 * Keeps a name-keyed registry of scene GameObjects and PlayMaker FSMs, and runs bulk start, quit,
 * disable and kill operations over the objects registered under one name or over all of them.
 * Awake fills the registry from the preparedObjects array, then from the direct children of each
 * grabAnchor transform, then from preparedFSM, and exposes the first instance through the static
 * Instance property. Every object is filed under its GameObject.name, so objects with the same
 * name form one list that GetObject walks round-robin using a per-name read point. Start, quit and
 * kill go through a DCObject component when the object has one and fall back to SetActive or
 * Destroy otherwise. Objects tagged "GOPExcept" are left untouched by every start, quit, disable
 * and kill path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameObjectProvider : MonoBehaviour
{
	/// <summary>
	/// Each anchor's direct children are registered in Awake, after preparedObjects.
	/// </summary>
	public Transform[] grabAnchor;

	/// <summary>
	/// FSMs registered in Awake under their game object's name, for lookup by GetFSM.
	/// </summary>
	public PlayMakerFSM[] preparedFSM;

	/// <summary>
	/// Lists of registered objects keyed by GameObject.name; it is created lazily by whichever
	/// method runs first, so calls made before Awake work on an empty stock.
	/// </summary>
	private Dictionary<string, List<GameObject>> objectStock;

	/// <summary>
	/// Next index GetObject will return for each name; InsertObject adds it at 0 alongside each new
	/// objectStock key.
	/// </summary>
	private Dictionary<string, int> objectStockReadPoint;

	private Dictionary<string, PlayMakerFSM> fsmStock;

	/// <summary>
	/// Set only by the first Awake to run; a later duplicate destroys this component.
	/// </summary>
	private static GameObjectProvider instance;

	public GameObject[] preparedObjects;

	public static GameObjectProvider Instance
	{
		get
		{
			return GameObjectProvider.instance;
		}
	}

	private void Awake()
	{
		if (GameObjectProvider.instance == null)
		{
			GameObjectProvider.instance = this;
		}
		else if (GameObjectProvider.instance != this)
		{
			Debug.LogWarning("A singleton already exists! Destroying new one.");
			UnityEngine.Object.Destroy(this);
		}
		// Prepared objects go in before anchor children, so within a name's list they come first,
		// which sets the order GetObject cycles through and which match GetObjectNotActive finds
		// first.
		this.PreparedObjToStock();
		this.GrabObjectFromAnchor();
		this.PreparedFsmToStock();
	}

	/// <summary>
	/// Deactivates the provider's own game object each time it is enabled; Awake has already run by
	/// then, so the stock is filled before the object goes inactive.
	/// </summary>
	private void OnEnable()
	{
		base.gameObject.SetActive(false);
	}

	private void GrabObjectFromAnchor()
	{
		foreach (Transform anchor in this.grabAnchor)
		{
			// Iterating a Transform yields only its immediate children, so deeper descendants are
			// not registered.
			foreach (Transform child in anchor)
			{
				this.InsertObject(child.gameObject);
			}
		}
	}

	private void PreparedObjToStock()
	{
		this.InsertObjectList(this.preparedObjects);
	}

	public void InsertObjectList(GameObject[] objs)
	{
		if (objs == null)
		{
			return;
		}
		foreach (GameObject dcobj in objs)
		{
			this.InsertObject(dcobj);
		}
	}

	/// <summary>
	/// Returns the registered objects of a name in rotation, whether active or not, and null if
	/// none are registered under that name.
	/// </summary>
	public GameObject GetObject(string oType)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		if (this.objectStockReadPoint == null)
		{
			this.objectStockReadPoint = new Dictionary<string, int>();
		}
		if (this.objectStock.ContainsKey(oType) && this.objectStock[oType] != null && this.objectStock[oType].Count > 0 && this.objectStockReadPoint.ContainsKey(oType))
		{
			// Wraps the read point and then advances it. With three objects: calls return [0],
			// [1], [2], leaving the point at 3, so the next call resets to 0 and returns [0]
			// again. The same wrap also covers a list that RemoveObject has shortened below the
			// stored point.
			if (this.objectStockReadPoint[oType] >= this.objectStock[oType].Count)
			{
				this.objectStockReadPoint[oType] = 0;
			}
			GameObject result = this.objectStock[oType][this.objectStockReadPoint[oType]];
			this.objectStockReadPoint[oType] = this.objectStockReadPoint[oType] + 1;
			return result;
		}
		return null;
	}

	/// <summary>
	/// Returns the first listed object whose own activeSelf flag is false, skipping destroyed
	/// entries; it does not move the read point, so repeated calls give the same object until it is
	/// activated.
	/// </summary>
	public GameObject GetObjectNotActive(string oType)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		if (this.objectStockReadPoint == null)
		{
			this.objectStockReadPoint = new Dictionary<string, int>();
		}
		if (this.objectStock.ContainsKey(oType) && this.objectStock[oType] != null && this.objectStock[oType].Count > 0 && this.objectStockReadPoint.ContainsKey(oType))
		{
			for (int i = 0; i < this.objectStock[oType].Count; i++)
			{
				if (this.objectStock[oType][i] != null && !this.objectStock[oType][i].gameObject.activeSelf)
				{
					return this.objectStock[oType][i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the stored list itself, so changes a caller makes to it change the registry
	/// directly.
	/// </summary>
	public List<GameObject> GetObjectList(string oType)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		if (this.objectStock.ContainsKey(oType))
		{
			return this.objectStock[oType];
		}
		return null;
	}

	/// <summary>
	/// Files an object under its name. Null objects and empty names are ignored, and the same
	/// object is never added twice, but different objects sharing a name are all appended to one
	/// list.
	/// </summary>
	public void InsertObject(GameObject dcobj)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		if (this.objectStockReadPoint == null)
		{
			this.objectStockReadPoint = new Dictionary<string, int>();
		}
		if (dcobj == null || string.IsNullOrEmpty(dcobj.name))
		{
			return;
		}
		if (!this.objectStock.ContainsKey(dcobj.name))
		{
			this.objectStock[dcobj.name] = new List<GameObject>();
		}
		if (!this.objectStockReadPoint.ContainsKey(dcobj.name))
		{
			this.objectStockReadPoint[dcobj.name] = 0;
		}
		List<GameObject> list = this.objectStock[dcobj.name];
		// The duplicate check uses Unity's == on GameObject, comparing by identity.
		foreach (GameObject x in list)
		{
			if (x == dcobj)
			{
				return;
			}
		}
		list.Add(dcobj);
	}

	private void PreparedFsmToStock()
	{
		foreach (PlayMakerFSM fsm in this.preparedFSM)
		{
			this.InsertFSM(fsm);
		}
	}

	/// <summary>
	/// A later FSM whose game object has the same name replaces the earlier one under that key.
	/// </summary>
	private void InsertFSM(PlayMakerFSM fsm)
	{
		if (this.fsmStock == null)
		{
			this.fsmStock = new Dictionary<string, PlayMakerFSM>();
		}
		this.fsmStock[fsm.gameObject.name] = fsm;
	}

	public PlayMakerFSM GetFSM(string fsmName)
	{
		if (this.fsmStock != null && this.fsmStock.ContainsKey(fsmName))
		{
			return this.fsmStock[fsmName];
		}
		return null;
	}

	/// <summary>
	/// Removes one object from its name's list without touching the read point.
	/// </summary>
	public void RemoveObject(GameObject dcobj)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		if (this.objectStockReadPoint == null)
		{
			this.objectStockReadPoint = new Dictionary<string, int>();
		}
		if (!this.objectStock.ContainsKey(dcobj.name))
		{
			return;
		}
		List<GameObject> list = this.objectStock[dcobj.name];
		foreach (GameObject x in list)
		{
			if (x == dcobj)
			{
				// The loop breaks immediately after Remove, because continuing to enumerate a List
				// after changing it throws.
				list.Remove(x);
				break;
			}
		}
	}

	/// <summary>
	/// Objects with a DCObject are started through it, using the parameterless Startup when arg is
	/// null and Startup(arg) otherwise; objects without one are just activated.
	/// </summary>
	public void StartupObject(GameObject obj, object arg = null)
	{
		if (obj == null || obj.tag == "GOPExcept")
		{
			return;
		}
		DCObject component = obj.GetComponent<DCObject>();
		if (component != null)
		{
			if (arg == null)
			{
				component.Startup();
			}
			else
			{
				component.Startup(arg);
			}
		}
		else
		{
			obj.SetActive(true);
		}
	}

	/// <summary>
	/// Starts every object under the name, active or not, passing the same arg to each.
	/// </summary>
	public void StartupObject(string oType, object arg = null)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		if (this.objectStockReadPoint == null)
		{
			this.objectStockReadPoint = new Dictionary<string, int>();
		}
		if (!this.objectStock.ContainsKey(oType))
		{
			return;
		}
		if (this.objectStock[oType] == null)
		{
			return;
		}
		foreach (GameObject obj in this.objectStock[oType])
		{
			this.StartupObject(obj, arg);
		}
	}

	/// <summary>
	/// Starts each object under the name and then each of its direct children, always without an
	/// argument.
	/// </summary>
	public void StartupChildObject(string oType, object arg = null)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		if (this.objectStockReadPoint == null)
		{
			this.objectStockReadPoint = new Dictionary<string, int>();
		}
		if (!this.objectStock.ContainsKey(oType))
		{
			return;
		}
		if (this.objectStock[oType] == null)
		{
			return;
		}
		foreach (GameObject member in this.objectStock[oType])
		{
			if (member == null)
			{
				continue;
			}
			this.StartupObject(member, null);
			foreach (Transform child in member.transform)
			{
				this.StartupObject(child.gameObject, null);
			}
		}
	}

	/// <summary>
	/// Objects with a DCObject are quit through it; others are deactivated.
	/// </summary>
	public void QuitObject(GameObject obj)
	{
		if (obj == null || obj.tag == "GOPExcept")
		{
			return;
		}
		if (obj.GetComponent<DCObject>() == null)
		{
			obj.SetActive(false);
		}
		else
		{
			obj.GetComponent<DCObject>().Quit();
		}
	}

	public void QuitObject(string oType)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		if (this.objectStockReadPoint == null)
		{
			this.objectStockReadPoint = new Dictionary<string, int>();
		}
		if (!this.objectStock.ContainsKey(oType))
		{
			return;
		}
		if (this.objectStock[oType] == null)
		{
			return;
		}
		foreach (GameObject obj in this.objectStock[oType])
		{
			this.QuitObject(obj);
		}
	}

	public void QuitChildObject(string oType)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		if (this.objectStockReadPoint == null)
		{
			this.objectStockReadPoint = new Dictionary<string, int>();
		}
		if (!this.objectStock.ContainsKey(oType))
		{
			return;
		}
		if (this.objectStock[oType] == null)
		{
			return;
		}
		foreach (GameObject member in this.objectStock[oType])
		{
			if (member == null)
			{
				continue;
			}
			this.QuitObject(member);
			foreach (Transform child in member.transform)
			{
				this.QuitObject(child.gameObject);
			}
		}
	}

	/// <summary>
	/// Deactivates directly with SetActive, bypassing any DCObject Quit logic.
	/// </summary>
	public void DisableObject(string oType)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		if (this.objectStockReadPoint == null)
		{
			this.objectStockReadPoint = new Dictionary<string, int>();
		}
		if (!this.objectStock.ContainsKey(oType))
		{
			return;
		}
		if (this.objectStock[oType] == null)
		{
			return;
		}
		foreach (GameObject obj in this.objectStock[oType])
		{
			if (obj != null && obj.tag != "GOPExcept")
			{
				obj.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Deactivates every currently active registered object under every name, except those tagged
	/// "GOPExcept".
	/// </summary>
	public void DisableAllActivedObject()
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		foreach (string key in this.objectStock.Keys)
		{
			foreach (GameObject obj in this.objectStock[key])
			{
				if (obj != null && obj.activeSelf && obj.tag != "GOPExcept")
				{
					obj.SetActive(false);
				}
			}
		}
	}

	public void DisableAllActivedObject(string[] exceptObjct)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		foreach (string key in this.objectStock.Keys)
		{
			// A name is skipped when getIndexOfArray gives a non-negative index for it in
			// exceptObjct.
			if (DCUtility.getIndexOfArray<string>(exceptObjct, key) < 0)
			{
				foreach (GameObject obj in this.objectStock[key])
				{
					if (obj != null && obj.activeSelf && obj.tag != "GOPExcept")
					{
						obj.SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Objects with a DCObject are killed through it; others are destroyed but stay listed in the
	/// stock as destroyed references, which the null checks elsewhere skip.
	/// </summary>
	public void KillObject(GameObject obj)
	{
		if (obj == null || obj.tag == "GOPExcept")
		{
			return;
		}
		if (obj.GetComponent<DCObject>() == null)
		{
			// While timeScale is above zero the object is destroyed with a 0.001 second delay; at
			// timeScale 0 the undelayed Destroy is used.
			if (Time.timeScale > 0f)
			{
				UnityEngine.Object.Destroy(obj, 0.001f);
			}
			else
			{
				UnityEngine.Object.Destroy(obj);
			}
		}
		else
		{
			obj.GetComponent<DCObject>().Kill();
		}
	}

	/// <summary>
	/// Kills every object registered under the name, using the same DCObject-or-Destroy choice as
	/// the single-object overload.
	/// </summary>
	public void KillObject(string oType)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		if (this.objectStockReadPoint == null)
		{
			this.objectStockReadPoint = new Dictionary<string, int>();
		}
		if (!this.objectStock.ContainsKey(oType))
		{
			return;
		}
		if (this.objectStock[oType] == null)
		{
			return;
		}
		foreach (GameObject obj in this.objectStock[oType])
		{
			this.KillObject(obj);
		}
	}

	public GameObject InstanceResource(string oType, object arg = null, GameObject parentObj = null)
	{
		// oType is a Resources path; the as cast yields null when nothing loads or the asset is
		// not a GameObject, and that prefab is passed to InstancePrefab as is.
		GameObject prefab = Resources.Load(oType, typeof(GameObject)) as GameObject;
		return PrefabProvider.Instance.InstancePrefab(prefab, arg, parentObj);
	}

	public GameObject InstanceResource(string oType, Vector3 pos, Quaternion rot, object arg = null, GameObject parentObj = null)
	{
		GameObject prefab = Resources.Load(oType, typeof(GameObject)) as GameObject;
		return PrefabProvider.Instance.InstancePrefab(prefab, pos, rot, arg, parentObj);
	}

	/// <summary>
	/// parentTag is a tag, not a name, and is looked up with FindGameObjectWithTag.
	/// </summary>
	public GameObject InstanceResource(string oType, object arg = null, string parentTag = null)
	{
		// The parent is found by tag in the scene at call time, not among registered objects.
		GameObject prefab = Resources.Load(oType, typeof(GameObject)) as GameObject;
		return PrefabProvider.Instance.InstancePrefab(prefab, arg, GameObject.FindGameObjectWithTag(parentTag));
	}

	public GameObject InstanceResource(string oType, Vector3 pos, Quaternion rot, object arg = null, string parentTag = null)
	{
		GameObject prefab = Resources.Load(oType, typeof(GameObject)) as GameObject;
		return PrefabProvider.Instance.InstancePrefab(prefab, pos, rot, arg, GameObject.FindGameObjectWithTag(parentTag));
	}

	/// <summary>
	/// Sends Quit through QuitObject to every active registered object, so "GOPExcept" objects are
	/// still skipped there.
	/// </summary>
	public void QuitAllActivedObject()
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		foreach (string key in this.objectStock.Keys)
		{
			foreach (GameObject obj in this.objectStock[key])
			{
				if (obj != null && obj.activeSelf)
				{
					this.QuitObject(obj);
				}
			}
		}
	}

	/// <summary>
	/// Same as the parameterless version, except that names found in exceptObjct are skipped as a
	/// whole.
	/// </summary>
	public void QuitAllActivedObject(string[] exceptObjct)
	{
		if (this.objectStock == null)
		{
			this.objectStock = new Dictionary<string, List<GameObject>>();
		}
		foreach (string key in this.objectStock.Keys)
		{
			if (DCUtility.getIndexOfArray<string>(exceptObjct, key) < 0)
			{
				foreach (GameObject obj in this.objectStock[key])
				{
					if (obj != null && obj.activeSelf)
					{
						this.QuitObject(obj);
					}
				}
			}
		}
	}
}
