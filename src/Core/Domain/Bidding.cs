using System;

namespace Galsavel.Milefen.Core.Domain.Bidding
{
    /// <summary>
    /// Objeto de dominio Bidding; T is the type of its identifiers.
    /// </summary>
    public class Bidding<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T CompanyId { get; set; }

        public T BiddingStatusId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio BiddingCategory; T is the type of its identifiers.
    /// </summary>
    public class BiddingCategory<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T BiddingId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio BiddingCustomer; T is the type of its identifiers.
    /// </summary>
    public class BiddingCustomer<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T BiddingId { get; set; }

        public T CustomerId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio BiddingProduct; T is the type of its identifiers.
    /// </summary>
    public class BiddingProduct<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T BiddingId { get; set; }

        public T ProductId { get; set; }

        /// <summary>
        /// Set by the service's SetCancelProducts.
        /// </summary>
        public bool Cancelled { get; set; }
    }

    /// <summary>
    /// Objeto de dominio BiddingSupplier; T is the type of its identifiers.
    /// </summary>
    public class BiddingSupplier<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T BiddingId { get; set; }

        public T SupplierId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio BiddingWorkData; T is the type of its identifiers.
    /// </summary>
    public class BiddingWorkData<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T BiddingId { get; set; }

        public T TeamId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio BiddinOfferSupplier; T is the type of its identifiers.
    /// </summary>
    public class BiddinOfferSupplier<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T BiddingId { get; set; }

        public T SupplierId { get; set; }
    }

    /// <summary>
    /// Outcome of CheckPublish for one bidding product sent.
    /// </summary>
    public class BiddingCheckProducts
    {
        public Guid ProductId { get; set; }

        /// <summary>
        /// Whether the bidding product sent is stored by the service.
        /// </summary>
        public bool Exists { get; set; }
    }
}
