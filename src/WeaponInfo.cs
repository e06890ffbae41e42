using System;


//Business Object for storing information for Weapon Buying Business logic.
public class WeaponInfo : ICloneable
{

    /// <summary>
    /// All value fields, so MemberwiseClone yields a fully separate copy.
    /// </summary>
    public long id;

    public string name;

    public double count;

    public int type;


    public int cash_god;

    public double buyingAmount;
   
    public int discount;
    /// <summary>
    /// Stored, not computed; it is not updated when buyingAmount or discount changes.
    /// </summary>
    public double discountedbuyingAmount;

    /// <summary>
    /// Same copy as ShallowCopy but returned as object for ICloneable.
    /// </summary>
    public object Clone()
    {
        return this.MemberwiseClone();
    }

    public WeaponInfo ShallowCopy()
    {
        return (WeaponInfo)this.MemberwiseClone();
    }

}
