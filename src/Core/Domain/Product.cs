namespace Galsavel.Milefen.Core.Domain.Product
{
    /// <summary>
    /// Objeto de dominio Product; T is the type of its identifiers.
    /// </summary>
    public class Product<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T SubfamilyId { get; set; }

        public T ManufacturerId { get; set; }
    }
}
