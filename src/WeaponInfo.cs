using UnityEngine;

/// <summary>
/// Describes one weapon entry, with its count, type code, price and discount fields.
/// </summary>
public class WeaponInfo : System.ICloneable{

    public long id;
    public string name;
    public double count;
    //weapon type 통계를 위해 사용
    public int type;//0:common, 1:unique,2:rare,3:legendary,4:pet
    public int cash_god;
    public double buyingAmount;
    public int discount;
    public double discountedbuyingAmount;

    /// <summary>
    /// Clone and ShallowCopy return the same shallow copy: the value fields are copied and the name
    /// string is shared.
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
