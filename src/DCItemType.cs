/// <summary>
/// Item kinds, from the three guns through License, valued 0 to 7.
/// </summary>
public enum DCItemType { Airgun, Shotgun, Airpistol, Scope, Bullet, Goggle, Glove, License }
