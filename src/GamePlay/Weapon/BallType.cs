/// <summary>
/// Ball kinds; GameScene makes weapon pick-ups only for Fire, Ice and Jump.
/// </summary>
public enum BallType
{
	Common,
	Fire,
	Ice,
	Jump
}
