/*
 * Two shop-opening choices: Open_War_Shop at 0 and Open_D_Shop at 1.
 */
#region TypeOpenShop

public enum TypeOpenShop
{
    Open_War_Shop,
    Open_D_Shop
}

#endregion
