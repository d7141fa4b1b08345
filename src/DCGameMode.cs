/// <summary>
/// Game modes; AppData indexes its per-mode arrays by these values, 0 to 2.
/// </summary>
public enum DCGameMode { AirGun, ShotGun, AirPistol }
