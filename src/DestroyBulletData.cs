/// <summary>
/// A pending bullet removal of PlayerBullets.DestroyBulletList. The client only keys it by bullet id.
/// </summary>
public class DestroyBulletData
{
}
