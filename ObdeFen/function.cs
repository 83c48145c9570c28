/*
 * Computes a value as price times contract size times quantity, and profit or loss as a price
 * difference scaled the same way.
 */
namespace ObdeFen
{
    public class function
    {

        public static decimal getNowPrice(decimal realprice, decimal cntsize, int qty)
        {
            return realprice * cntsize * qty;
        }

        public static decimal getPLPrice(decimal priceA, decimal priceB, decimal cntsize, int qty)
        {
            return (priceA - priceB) * cntsize * qty;
        }
    }
}
