/// <summary>
/// Kinds of car bonus: Scenes gives Spinner2 AddDamage and Spinner3 GetDamage.
/// </summary>
public enum BonusType
{
	GetDamage,
	AddDamage
}
