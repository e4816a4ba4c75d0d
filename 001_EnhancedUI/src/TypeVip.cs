/// <summary>
/// The VIP levels, 0 (none) to 8, reached by the diamonds bought.
/// </summary>
public enum TypeVip
{
    Star0,
    Star1,
    Star2,
    Star3,
    Star4,
    Star5,
    Star6,
    Star7,
    Star8
}
