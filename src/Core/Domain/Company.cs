namespace Galsavel.Milefen.Core.Domain.Company
{
    /// <summary>
    /// Objeto de dominio Company; T is the type of its identifiers.
    /// </summary>
    public class Company<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio CompanyAddress; T is the type of its identifiers.
    /// </summary>
    public class CompanyAddress<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T CompanyId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio CompanyContact; T is the type of its identifiers.
    /// </summary>
    public class CompanyContact<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T CompanyId { get; set; }
    }
}
