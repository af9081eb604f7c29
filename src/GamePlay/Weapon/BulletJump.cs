// The jumping ball: a Bullet whose collider is solid, so it bounces and Car catches it in OnCollisionEnter2D.
public class BulletJump : Bullet
{
}
