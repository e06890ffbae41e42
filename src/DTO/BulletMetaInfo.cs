namespace DTO
{
	/// <summary>
	/// One entry of Constant.bullets.
	/// </summary>
	public class BulletMetaInfo
	{
		public int id;
		public Constant.Bullet_Pattern pattern;
		public string spriteName;
	}
}
