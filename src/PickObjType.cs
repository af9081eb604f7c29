/// <summary>
/// What a pick-up is; GameScene uses all four kinds for its spawner's prefabs.
/// </summary>
public enum PickObjType
{
	BallEat,
	Bonus,
	BallWeapon,
	HealthBox
}
