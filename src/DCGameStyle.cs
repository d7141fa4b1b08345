/// <summary>
/// How a shot plays; GunControl picks one from the mode, or Bonus on bonus stages.
/// </summary>
public enum DCGameStyle { AirGun, ShotGun, Bonus, AirPistol }
