namespace DTO
{
	/// <summary>
	/// What a pickup gives: its type and amount (coins, cash or health; 1 for a shield or a bomb),
	/// or a secondary weapon.
	/// </summary>
	public class Pickup
	{
		public Constant.PICK_UP mType;
		public int mValue;
		public bool isSecondaryWeaponUpgrade;
		public Constant.Player_Secondary_Weapon_Type mSecondaryWeaponType;

		public Pickup(Constant.PICK_UP type, int value)
		{
			mType = type;
			mValue = value;
		}
	}
}
