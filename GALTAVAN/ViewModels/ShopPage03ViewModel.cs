/*
 * Exposes the shared cart's cigar list, taking the list reference from App.ShopCart once, at
 * construction.
 */
using System.Collections.Generic;
using GALTAVAN.Models;

namespace GALTAVAN.ViewModels
{
    public class ShopPage03ViewModel : BaseViewModel
    {
        public List<ShopItem> ShopCigars { get; set; }

        public ShopPage03ViewModel()
        {
            ShopCigars = App.ShopCart.ShopCigars;
        }
    }
}
