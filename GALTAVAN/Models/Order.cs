/*
 * Data holders for orders. BoxMessage pairs an id with a text. Order keeps one wine line and one
 * cigar line side by side with delivery and total figures, and its only logic is the HasMessage
 * check.
 */
using System;

namespace GALTAVAN.Models
{
    public class BoxMessage
    {

        public int Id { get; set; }
        public string Message { get; set; }

    }

    public class Order
    {

        public int Id { get; set; }

        public DateTime OrderDate { get; set; }
        public DateTime DeliveryDate { get; set; }

        public string WineName { get; set; }
        public int WineQuantity { get; set; }
        public double WinePrice { get; set; }
        public string WineDescription { get; set; }

        public string CigarName { get; set; }
        public int CigarQuantity { get; set; }
        public double CigarPrice { get; set; }
        public string CigarDescription { get; set; }

        public double DeliveryPrice { get; set; }
        public double Amount { get; set; }

        public string DeliveryAddress { get; set; }
        public string Message { get; set; }

        public int Status { get; set; }

        /// <summary>
        /// True when Message is neither null nor empty, so text made only of whitespace still
        /// counts as a message.
        /// </summary>
        public bool HasMessage { get => !string.IsNullOrEmpty(Message); }

    }
}
