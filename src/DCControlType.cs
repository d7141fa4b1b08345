/// <summary>
/// Control types; drag is the only value, so its index is 0.
/// </summary>
public enum DCControlType { drag }
