/*
 * Integer versions of the observable holders: setting VAL stores the value, ObsIntRange clamps it,
 * and then every handler is called with the stored value.
 */
using UnityEngine;
using System;

public struct ObsInt {
	private int		val;
	private event System.Action<int> onAction;
	
	
	public event System.Action<int> OnAction {
		add {
			onAction += value;
		}
		
		remove {
			onAction -= value;
		}
	}
	
	public event System.Action<int> JustAction {
		add {
			// Removing first means repeated JustAction adds of one handler leave it subscribed
			// once, though a copy added earlier through OnAction stays as well.
			onAction -= value;
			onAction += value;
		}
		
		remove {
			onAction -= value;
		}
	}
	
	public int VAL {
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

public struct ObsIntRange {
	private int		val;
	
	public int	lowLimit;
	public int	highLimit;
	
	private event System.Action<int> onAction;
	
	
	public event System.Action<int> OnAction {
		add {
			onAction += value;
		}
		
		remove {
			onAction -= value;
		}
	}
	
	public event System.Action<int> JustAction {
		add {
			onAction -= value;
			onAction += value;
		}
		
		remove {
			onAction -= value;
		}
	}
	
	public int VAL {
		get {
			return this.val;
		}
		
		set {
			this.val = value;
			
			// Example: with limits 1 and 5, setting 9 stores 5 and handlers receive 5.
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
