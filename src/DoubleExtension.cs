public static class DoubleExtension {
	// A plain number text of the amount.
	public static string SizedString(this double val) {
		return val.ToString("0");
	}
}
