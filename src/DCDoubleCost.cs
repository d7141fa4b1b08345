using UnityEngine;
using System;


[Serializable]
public class DCDoubleCost {
	public DCCostType  type;
	public string amountS;
	/// <summary>
	/// The amount is stored as a string. Text that does not parse logs a message and reads as 0.
	/// </summary>
	public double Amount {
		get {
            double amount = 0;
            try
            {
                amount = double.Parse(amountS, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                UnityEngine.Debug.Log("string is not double type");
            }
            return amount;
		}
        set
        {
            // Parse and ToString use the invariant culture, so the decimal separator is a dot
            // whatever the device setting.
            amountS = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
	}
	public double addBase;
	public double powBase;
	public double maxAmount;
	
	public DCDoubleCost(DCCostType  cType, double amt = 0) {
        type = cType;
        amountS = amt.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
