namespace Galsavel.Milefen.Core.Domain.Contract
{
    /// <summary>
    /// Objeto de dominio Contract; T is the type of its identifiers.
    /// </summary>
    public class Contract<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T CompanyId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio ContractCategory; T is the type of its identifiers.
    /// </summary>
    public class ContractCategory<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T ContractId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio ContractCustomer; T is the type of its identifiers.
    /// </summary>
    public class ContractCustomer<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T ContractId { get; set; }

        public T CustomerId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio ContractProduct; T is the type of its identifiers.
    /// </summary>
    public class ContractProduct<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T ContractId { get; set; }

        public T ProductId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio ContractSupplier; T is the type of its identifiers.
    /// </summary>
    public class ContractSupplier<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T ContractId { get; set; }

        public T SupplierId { get; set; }
    }
}
