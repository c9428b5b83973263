/// <summary>
/// Ammo exposes an id and count; a manager checks and performs weapon reloads.
/// </summary>
public interface vIAmmo
{
    int id { get; }
    int count { get; set; }
}

public interface vIAmmoManager
{
    bool CanReload(vShooterWeapon weapon);
    void ReloadWeapon(vShooterWeapon weapon);
}
