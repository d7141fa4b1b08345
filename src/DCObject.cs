using UnityEngine;

/// <summary>
/// Base of objects that GameObjectProvider and PrefabProvider start, quit and kill. The plain
/// behaviour is the same as for an object without it: start activates, quit deactivates, kill
/// destroys.
/// </summary>
public class DCObject : MonoBehaviour
{
	public DCAction OnActionStart;
	public DCAction OnActionImpact;
	public DCAction OnActionEnd;

	public virtual void Startup()
	{
		gameObject.SetActive(true);
	}

	public virtual void Startup(object arg)
	{
		Startup();
	}

	public virtual void Quit()
	{
		gameObject.SetActive(false);
	}

	public virtual void Kill()
	{
		Destroy(gameObject);
	}

	public void Message(string msg)
	{
		gameObject.SendMessage(msg, SendMessageOptions.DontRequireReceiver);
	}
}
