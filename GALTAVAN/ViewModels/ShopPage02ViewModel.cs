/*
 * Exposes the shared cart's wine list, taking the list reference from App.ShopCart once, at
 * construction.
 */
using System.Collections.Generic;
using GALTAVAN.Models;

namespace GALTAVAN.ViewModels
{
    public class ShopPage02ViewModel : BaseViewModel
    {
        public List<ShopItem> ShopWines { get; set; }

        public ShopPage02ViewModel()
        {
            ShopWines = App.ShopCart.ShopWines;
        }
    }
}
