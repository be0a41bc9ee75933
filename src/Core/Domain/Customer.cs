namespace Galsavel.Milefen.Core.Domain.Customer
{
    /// <summary>
    /// Objeto de dominio Customer; T is the type of its identifiers.
    /// </summary>
    public class Customer<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }
}
