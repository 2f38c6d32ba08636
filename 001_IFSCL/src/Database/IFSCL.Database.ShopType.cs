/*
 * Power-of-two flags combine; for example, kiosque | bakery gives 24.
 */
namespace IFSCL.Database
{
    [System.Flags]
    public enum ShopType
    {
        drawerBedroomJ = 2,
        vendingMachine = 4,
        kiosque = 8,
        bakery = 16,
        cinema = 32,
        infirmary = 64
    }
}
