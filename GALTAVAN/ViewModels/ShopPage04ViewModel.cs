/*
 * Copies the box message choices, the current selection and the custom text from the shared cart
 * when constructed; later edits are not written back by this class.
 */
using System.Collections.Generic;
using GALTAVAN.Models;

namespace GALTAVAN.ViewModels
{
    public class ShopPage04ViewModel : BaseViewModel
    {
        public List<BoxMessage> Messages { get; set; }
        public BoxMessage SelectedMessage { get; set; }
        private bool showCustomMessage;
        public bool ShowCustomMessage { get => showCustomMessage; set => SetProperty(ref showCustomMessage, value); }
        public string CustomMessage { get; set; }

        public ShopPage04ViewModel()
        {
            Messages = App.ShopCart.Messages;
            SelectedMessage = App.ShopCart.SelectedMessage;
            // Writes the field directly, so construction raises no change. The custom entry shows
            // only when the selected Id is 99, and a null SelectedMessage throws here.
            showCustomMessage = App.ShopCart.SelectedMessage.Id == 99;
            CustomMessage = App.ShopCart.CustomMessage;
        }
    }
}
