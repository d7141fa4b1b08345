/*
 * Hovers the object in local space along an iTween path of ten random points around its rest
 * position, ping-ponging at a constant speed. Enabling stops any earlier tween and coroutine, so
 * only one hover runs at a time. With startAtSecondFrame the rest position is read at the end of
 * the frame, after other code has placed the object.
 */
using System;
using System.Collections;
using UnityEngine;

public class DCHoverMove : MonoBehaviour
{
	private Vector3 initPos;

	public bool initPosEveryEnable;

	public float range;

	public float speed;

	public bool x;

	public bool y;

	public bool z;

	public bool startAtSecondFrame;

	public bool useLimit;

	public float upperLimit;

	public float lowLimit;

	private void Awake()
	{
		// When the start is delayed, the coroutine captures the rest position instead.
		if (!this.startAtSecondFrame)
		{
			this.initPos = base.transform.localPosition;
		}
	}

	private void OnEnable()
	{
		iTween.Stop(base.gameObject);
		base.StopAllCoroutines();
		if (!this.startAtSecondFrame)
		{
			// Otherwise the position from Awake is reused, so the hover stays centred on the
			// original spot.
			if (this.initPosEveryEnable)
			{
				this.initPos = base.transform.localPosition;
			}
			this.MoveAnim();
		}
		else
		{
			base.StartCoroutine(this.StartAtSecondFrame());
		}
	}

	private IEnumerator StartAtSecondFrame()
	{
		yield return new WaitForEndOfFrame();
		this.initPos = base.transform.localPosition;
		this.MoveAnim();
		yield break;
	}

	private float GetRandomYPos()
	{
		float offset = UnityEngine.Random.Range(-this.range, this.range);
		// Clamps the offset so that the current world y plus the offset stays within the limits: y
		// 4, upper limit 5 and offset 2 give 1. The lower limit is checked last, so it wins.
		if (this.useLimit && base.transform.position.y + offset > this.upperLimit)
		{
			offset = this.upperLimit - base.transform.position.y;
		}
		if (this.useLimit && base.transform.position.y + offset < this.lowLimit)
		{
			offset = this.lowLimit - base.transform.position.y;
		}
		return offset;
	}

	private Vector3[] GetLoopPath(int count)
	{
		Vector3[] path = new Vector3[count];
		for (int i = 0; i < count; i++)
		{
			// Axes that are turned off keep the initPos component.
			path[i] = this.initPos + new Vector3(this.x ? UnityEngine.Random.Range(-this.range, this.range) : 0f, this.y ? this.GetRandomYPos() : 0f, this.z ? UnityEngine.Random.Range(-this.range, this.range) : 0f);
		}
		return path;
	}

	public void MoveAnim()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"movetopath",
			false,
			"islocal",
			true,
			"speed",
			this.speed,
			"easetype",
			iTween.EaseType.linear,
			"looptype",
			iTween.LoopType.pingPong,
			"path",
			this.GetLoopPath(10)
		}));
	}
}
