namespace Galsavel.Milefen.Core.Domain.PurchaseOrder
{
    /// <summary>
    /// Objeto de dominio PurchaseOrder; T is the type of its identifiers.
    /// </summary>
    public class PurchaseOrder<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T CompanyId { get; set; }

        public T PurchaseOrderStatusId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio PurchaseOrderProduct; T is the type of its identifiers.
    /// </summary>
    public class PurchaseOrderProduct<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T PurchaseOrderId { get; set; }

        public T ProductId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio PurchaseOrderSupplier; T is the type of its identifiers.
    /// </summary>
    public class PurchaseOrderSupplier<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T PurchaseOrderId { get; set; }

        public T SupplierId { get; set; }
    }
}
