using System;

namespace Galsavel.Milefen.Core.Domain.Supplier
{
    /// <summary>
    /// Objeto de dominio Supplier; T is the type of its identifiers.
    /// </summary>
    public class Supplier<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T CorporateSectorId { get; set; }

        public T RiskLevelId { get; set; }

        /// <summary>
        /// Numero de identificacion tributaria.
        /// </summary>
        public string TIN { get; set; }

        /// <summary>
        /// Set by the service's SupplierApprove.
        /// </summary>
        public bool Approved { get; set; }
    }

    /// <summary>
    /// Objeto de dominio SupplierAddress; T is the type of its identifiers.
    /// </summary>
    public class SupplierAddress<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T SupplierId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio SupplierCategory; T is the type of its identifiers.
    /// </summary>
    public class SupplierCategory<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T SupplierId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio SupplierContact; T is the type of its identifiers.
    /// </summary>
    public class SupplierContact<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T SupplierId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio SupplierCertification; T is the type of its identifiers.
    /// </summary>
    public class SupplierCertification<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T SupplierId { get; set; }
    }

    /// <summary>
    /// Formula de evaluacion de proveedores, as stored by SaveFormula.
    /// </summary>
    public class Formula
    {
        public string Text { get; set; }
    }
}
