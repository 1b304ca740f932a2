/*
 * Tracks live 2D and 3D bullets, each kind in an ID-keyed dictionary plus a list that the add and
 * remove methods keep in step; Clear destroys each bullet before emptying those four collections.
 */
using System.Collections.Generic;

public class PlayerBullets
{
	public Dictionary<ushort, Bullet> dic_bullet = new Dictionary<ushort, Bullet>();
	public List<Bullet> mBulletList = new List<Bullet>();

	public Dictionary<ushort, Bullet3D> dic_bullet3D = new Dictionary<ushort, Bullet3D>();
	public List<Bullet3D> mBullet3DList = new List<Bullet3D>();


    public Dictionary<ushort, DestroyBulletData> DestroyBulletList = new Dictionary<ushort, DestroyBulletData>();

	public void AddBullet(Bullet bullet)
	{
		// A duplicate ID makes Dictionary.Add throw before the list add, so the list is left
		// unchanged.
		this.dic_bullet.Add(bullet.ID, bullet);
		this.mBulletList.Add(bullet);
	}

	public void RemoveBullet(Bullet bullet)
	{
		this.dic_bullet.Remove(bullet.ID);
		this.mBulletList.Remove(bullet);
	}

	public void AddBullet3D(Bullet3D bullet)
	{
		this.dic_bullet3D.Add(bullet.ID, bullet);
		this.mBullet3DList.Add(bullet);
	}

	public void RemoveBullet3D(Bullet3D bullet)
	{
		this.dic_bullet3D.Remove(bullet.ID);
		this.mBullet3DList.Remove(bullet);
	}

	public void Clear()
	{
		// Destroy runs during enumeration, so it must not change mBulletList, or the foreach
		// throws.
		foreach (Bullet bullet in this.mBulletList) {
			bullet.Destroy (false);
		}
		this.dic_bullet.Clear();
		this.mBulletList.Clear();
		foreach (Bullet3D bullet3D in this.mBullet3DList) {
			bullet3D.Destroy ();
		}
		this.dic_bullet3D.Clear();
		this.mBullet3DList.Clear();
	}
}
