using UnityEngine;

[AddComponentMenu("ValtaLix/rotation/rotation link to Object")]
public class DCLinkRotation : MonoBehaviour 
{
	public GameObject anchorObj;
	private Transform myTransform;
	private Transform anchorTransform;
	
	/// <summary>
	/// Set through this property so the cached transform stays in step with the object.
	/// </summary>
	public GameObject AnchorObj
	{
		
		get { return anchorObj; }
		set 
		{
			anchorObj = value;
			if (anchorObj==null)
			{
				this.anchorTransform = null;
			}
			else
			{
				this.anchorTransform = anchorObj.transform;
			}
		}
	}
	
	// Use this for initialization
	void Awake () 
	{
		// Transform is cached once, because Update runs every frame.
		this.myTransform = transform;
		if (this.anchorObj!=null)
		{
			this.anchorTransform = anchorObj.transform;
		}
	}
	
	public void Update () 
	{
		// Reads the object's transform rather than the cached one, which a field assigned
		// directly after Awake leaves stale.
		if (this.anchorObj==null)
		{
			return;
		}
		// Copies world rotation only; position and scale are left alone.
		this.myTransform.rotation = this.anchorObj.transform.rotation;
	}
}
