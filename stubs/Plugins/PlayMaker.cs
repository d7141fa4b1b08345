// Stands in for PlayMaker (Hutong Games' visual state machines). The graphs are scene data and are
// not written: an FSM here records the events sent to it, and its active state is whatever the
// host or a test sets, so the game's code that reads or drives the FSM can run.
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;

public class PlayMakerFSM : MonoBehaviour
{
	public string FsmName = "FSM";
	public string LastEvent;
	public List<string> EventHistory = new List<string>();

	private string activeStateName = "";
	private string previousStateName = "";
	private FsmVariables variables;
	private Fsm fsm;

	/// <summary>Setting a different name remembers the old one for Fsm.GotoPreviousState.</summary>
	public string ActiveStateName
	{
		get { return activeStateName; }
		set
		{
			if (value == activeStateName) return;
			previousStateName = activeStateName;
			activeStateName = value;
		}
	}

	public string PreviousStateName
	{
		get { return previousStateName; }
	}

	public Fsm Fsm
	{
		get
		{
			if (fsm == null || fsm.Owner != this) fsm = new Fsm(this);
			return fsm;
		}
	}

	public FsmVariables FsmVariables
	{
		get
		{
			if (variables == null) variables = new FsmVariables();
			return variables;
		}
	}

	public void SendEvent(string eventName)
	{
		LastEvent = eventName;
		EventHistory.Add(eventName);
		Debug.Log("PlayMakerFSM " + name + "/" + FsmName + " event " + eventName + " (state " + activeStateName + ")");
	}
}

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		public PlayMakerFSM Owner { get; private set; }

		public Fsm(PlayMakerFSM owner)
		{
			Owner = owner;
		}

		public void GotoPreviousState()
		{
			Owner.ActiveStateName = Owner.PreviousStateName;
		}
	}

	public class FsmVariables
	{
		private readonly Dictionary<string, FsmString> strings = new Dictionary<string, FsmString>();

		/// <summary>The graph's variables are scene data, so a name is made on first use.</summary>
		public FsmString GetFsmString(string name)
		{
			FsmString variable;
			if (!strings.TryGetValue(name, out variable))
			{
				variable = new FsmString();
				strings[name] = variable;
			}
			return variable;
		}
	}

	public class FsmString
	{
		public string Value = "";

		public override string ToString()
		{
			return Value;
		}
	}
}
