/*
 * Float value holders that call every subscriber with the value on each set, even when it is
 * unchanged; the Range variant clamps to lowLimit and highLimit first. Because these are structs,
 * a copy carries the handler list as it stood when copied, and later subscriptions to one copy
 * never reach the other.
 */
using UnityEngine;
using System;

public struct ObsFloat {
	private float		val;
	private event System.Action<float> onAction;
	
	
	public event System.Action<float> OnAction {
		add {
			onAction += value;
		}
		
		remove {
			onAction -= value;
		}
	}
	
	public event System.Action<float> JustAction {
		add {
			onAction -= value;
			onAction += value;
		}
		
		remove {
			onAction -= value;
		}
	}
	
	public float VAL {
		get {
			return this.val;
		}
		
		set {
			this.val = value;
			doAction();
		}
	}
	
	public void doAction() {
		if (onAction != null) {
			onAction(this.val);
		}
	}
}

public struct ObsFloatRange {
	private float		val;
	
	public float	lowLimit;
	public float	highLimit;
	
	private event System.Action<float> onAction;
	
	
	public event System.Action<float> OnAction {
		add {
			onAction += value;
		}
		
		remove {
			onAction -= value;
		}
	}
	
	public event System.Action<float> JustAction {
		add {
			onAction -= value;
			onAction += value;
		}
		
		remove {
			onAction -= value;
		}
	}
	
	public float VAL {
		get {
			return this.val;
		}
		
		set {
			this.val = value;
			
			// Both limits default to 0, so until they are set every value clamps to 0; with limits
			// 0 and 1, setting 1.5 stores 1.
			if (this.val < lowLimit) {
				this.val = lowLimit;
			} else if (this.val > highLimit) {
				this.val = highLimit;
			}
			
			doAction();
		}
	}
	
	public void doAction() {
		if (onAction != null) {
			onAction(this.val);
		}
	}
}
