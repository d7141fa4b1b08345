/*
 * Setting Val stores the float and raises OnValueChange; writing val directly raises nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class DCEncryptFloat  {
	[SerializeField]
	public float val;
	
	[field:NonSerialized]
	public event Action<float> OnValueChange;
	
	[SerializeField]
	public float Val {
		get {
			return val;
		}
		set {
			this.val = value;
			if (OnValueChange != null) OnValueChange(Val);
		}
	}
}
