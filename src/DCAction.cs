/*
 * Event holders with zero to three arguments. doAction raises only OnAction, and does nothing when
 * it has no subscribers. As structs, a copy keeps its own subscriber list, so subscribers must be
 * added to the stored field itself, not to a copy.
 */
using UnityEngine;

public struct DCAction {
	event System.Action onAction;
	public event System.Action OnAction, JustAction;
	
	public void doAction() {
		if (OnAction != null) {
			OnAction();
		}
	}
}

public struct DCAction<T> {
	event System.Action<T> onAction;
	public event System.Action<T> OnAction, JustAction;
	
	public void doAction(T arg) {
		if (OnAction != null) {
			OnAction(arg);
		}
	}
}

public struct DCAction<T, U> {
	event System.Action<T, U> onAction;
	public event System.Action<T, U> OnAction, JustAction;
	
	public void doAction(T arg, U arg2) {
		if (OnAction != null) {
			OnAction(arg, arg2);
		}
	}
}

public struct DCAction<T, U, V> {
	event System.Action<T, U, V> onAction;
	public event System.Action<T, U, V> OnAction, JustAction;
	
	public void doAction(T arg, U arg2, V arg3) {
		if (OnAction != null) {
			OnAction(arg, arg2, arg3);
		}
	}
}
