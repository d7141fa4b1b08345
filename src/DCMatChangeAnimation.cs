/*
 * Swaps renderers' materials for changeMat while a curve is at or above 1, for duration seconds
 * after MatChangeAnimStart, then restores the materials cached in Awake.
 */
using UnityEngine;

public class DCMatChangeAnimation : MonoBehaviour 
{
	Material[] defaultMat;
	public Renderer[] renderObject;
	public Material[] changeMat;
	public AnimationCurve animatCurve;
	public float duration;
	private float startTime;
	private bool isStart;

	void Awake()
	{
		// Entries of changeMat match renderObject by index; these cached defaults are what
		// DefaultMat restores on enable and at the end.
		defaultMat = new Material[renderObject.Length];
		for(int i=0; i<renderObject.Length;i++)
		{
			defaultMat[i] = renderObject[i].material;
		}
	}
	void  OnEnable ()
	{
		DefaultMat ();
	}
	public void MatChangeAnimStart()
	{
		startTime = Time.time;
		isStart = true;
	}

	void DefaultMat()
	{
		for(int i=0; i<renderObject.Length;i++)
		{
			renderObject[i].material = defaultMat[i];
		}
	}

	void Update () 
	{
		if(isStart == false)
		{
			return;
		}

		float timer = Time.time - startTime;
		// After the duration the materials are restored and the animation stops.
		if (timer>duration)
		{
			DefaultMat();
			isStart = false;
			return;
		}

		if(animatCurve.Evaluate(timer)>=1f)
		{
			for(int i=0; i<renderObject.Length;i++)
			{
				renderObject[i].material = changeMat[i];
			}
		}
		else
		{
			DefaultMat ();
		}
	}
}
