/// <summary>
/// Timed car effects; GameScene sets a time of 3 only on Freez.
/// </summary>
public enum BonusEffectType
{
	Freez,
	Shield,
	FireSpeed
}
