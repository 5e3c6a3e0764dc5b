/// <summary>
/// Enumerations for weapon settings: firing mode, bullet-hole basis (tag, material or physic
/// material), damage kind, projectile behaviour and weapon kind.
/// </summary>
public enum Auto
{
	Full = 0,
	Semi = 1,
}

public enum BulletHoleSystem
{
	Tag = 0,
	Material = 1,
	Physic_Material = 2,
}

public enum DamageType
{
	Direct = 0,
	Explosion = 1,
}

public enum ProjectileType
{
	Standard = 0,
	Seeker = 1,
	ClusterBomb = 2,
}

public enum WeaponType
{
	Projectile = 0,
	Raycast = 1,
	Beam = 2,
}
