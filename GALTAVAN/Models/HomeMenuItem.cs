/*
 * Pairs a menu entry's title with an enum value that tells which kind of entry it is.
 */
namespace GALTAVAN.Models
{
    public enum MenuItemType
    {
        Boutique,
        Orders,
        Lastprogram,
        Account,
        Disclaimer,
        Order,
        Separator,
        Commands,
        Addresses,
        Conditions
    }

    public class HomeMenuItem
    {
        public MenuItemType Id { get; set; }

        public string Title { get; set; }
    }
}
