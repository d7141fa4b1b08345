/*
 * Pairs a currency kind with an integer amount; notAvailable and free are treated apart from the
 * paid kinds.
 */
using UnityEngine;
using System;


public enum DCCostType  { notAvailable, free, bucks, cash, tokenB, tokenC, cap, usedCap, fez, coin}

[Serializable]
public class DCCost {
	public DCCostType type;
	public int amount;
	public DCCost() {
		type = DCCostType.bucks;
		amount = 0;
	}
	public DCCost(DCCostType cType, int amt=0) {
		type = cType;
		amount = amt;
	}
	/// <summary>
	/// p is the fraction taken off, and the result is rounded up: amount 99 with p 0.3 gives 69.3,
	/// so 70.
	/// </summary>
	public DCCost GetSaleCost(float p) {
		return new DCCost(type, Mathf.CeilToInt(amount*(1-p)));
	}
	
	public string ToString(string prefix = "", string postfix = "") {
		switch (type) {
		case DCCostType.free:
			return "Free";
		case DCCostType.notAvailable:
			return "Not available";
		}
		return string.Empty;
	}
	
	public string ToString (int limitCost, string prefix = "", string postfix = "") {
		switch (type) {
		case DCCostType.free:
			return "Free";
		case DCCostType.notAvailable:
			return "Not available";
		}
		return string.Empty;
	}
}
