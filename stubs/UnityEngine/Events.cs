// Stand-in for Unity's events (UnityEngine.Events): listeners added in code are called in order; persistent (scene) calls are not kept.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}

	// The game only derives an event type from it.
	public class UnityEvent<T0> { }
}
