/*
 * Setting Val stores the int and raises OnValueChange; writing val directly raises nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class DCEncryptInt {
	[SerializeField]
	public int val;
	
	[field:NonSerialized]
	public event Action<int> OnValueChange;

	
	[SerializeField]
	public int Val {
		get {
			return val;
		}
		set {
			this.val = value;
			if (OnValueChange != null) OnValueChange(Val);
		}
	}
}
