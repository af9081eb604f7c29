/// <summary>
/// Pick-up bonuses; their int values index the spawner's pickBonus array: FireSpeed 0, Shield 1.
/// </summary>
public enum GameBonusType
{
	FireSpeed,
	Shield
}
