// Stand-in for the open platform's client library: the item's fields that the program reads.
using System.Collections.Generic;

namespace Top.Api.Domain
{
    /// <summary>
    /// Holds only part of the real library's item fields, so any other field in a JSON answer is
    /// ignored when TopClient reads it.
    /// </summary>
    public class Item
    {
        public long NumIid { get; set; }
        public string Title { get; set; }
        public long Cid { get; set; }
        public Location Location { get; set; }
        public string Price { get; set; }
        public string Increment { get; set; }
        public long Num { get; set; }
        public long ValidThru { get; set; }
        public string FreightPayer { get; set; }
        public string PostFee { get; set; }
        public string EmsFee { get; set; }
        public string ExpressFee { get; set; }
        public bool HasInvoice { get; set; }
        public bool HasWarranty { get; set; }
        public bool IsLightningConsignment { get; set; }
        public bool HasShowcase { get; set; }
        public string ListTime { get; set; }
        public string Desc { get; set; }
        public string PicUrl { get; set; }
        public string Props { get; set; }
        public bool HasDiscount { get; set; }
        public string Modified { get; set; }
        public long AuctionPoint { get; set; }
        public List<ItemImg> ItemImgs { get; set; }
        public List<PropImg> PropImgs { get; set; }
        public string InputPids { get; set; }
        public string InputStr { get; set; }
        public string OuterId { get; set; }
        public string PropertyAlias { get; set; }
        public string AutoFill { get; set; }
    }

    public class Location
    {
        public string State { get; set; }
        public string City { get; set; }
    }

    public class ItemImg
    {
        public string Url { get; set; }
        public long Position { get; set; }
    }

    public class PropImg
    {
        public string Url { get; set; }
        public string Properties { get; set; }
    }

    public class Sku
    {
        public string Price { get; set; }
        public long Quantity { get; set; }
        public string Properties { get; set; }
    }
}
