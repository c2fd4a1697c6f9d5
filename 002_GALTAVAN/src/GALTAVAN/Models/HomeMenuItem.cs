namespace GALTAVAN.Models
{
    public enum MenuItemType
    {
        Boutique,
        Orders,
        Lastprogram,
        Account,
        Disclaimer
    }

    public class HomeMenuItem
    {
        public MenuItemType Id { get; set; }

        public string Title { get; set; }
    }
}
