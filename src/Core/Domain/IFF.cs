namespace Galsavel.Milefen.Core.Domain.IFF
{
    /// <summary>
    /// Objeto de dominio Acknowledgment; T is the type of its identifiers.
    /// </summary>
    public class Acknowledgment<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio AdressPurpose; T is the type of its identifiers.
    /// </summary>
    public class AdressPurpose<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio AwardedOption; T is the type of its identifiers.
    /// </summary>
    public class AwardedOption<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio BiddingStatus; T is the type of its identifiers.
    /// </summary>
    public class BiddingStatus<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio Category; T is the type of its identifiers.
    /// </summary>
    public class Category<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio Certification; T is the type of its identifiers.
    /// </summary>
    public class Certification<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio CompanyType; T is the type of its identifiers.
    /// </summary>
    public class CompanyType<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio CompanyTypeLicense; T is the type of its identifiers.
    /// </summary>
    public class CompanyTypeLicense<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio ContactType; T is the type of its identifiers.
    /// </summary>
    public class ContactType<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio ContractStatus; T is the type of its identifiers.
    /// </summary>
    public class ContractStatus<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio ContractSupplierStatus; T is the type of its identifiers.
    /// </summary>
    public class ContractSupplierStatus<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio CorporateSector; T is the type of its identifiers.
    /// </summary>
    public class CorporateSector<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio Country; T is the type of its identifiers.
    /// </summary>
    public class Country<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio Currency; T is the type of its identifiers.
    /// </summary>
    public class Currency<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio DeliveryAgreement; T is the type of its identifiers.
    /// </summary>
    public class DeliveryAgreement<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio IntegrationMode; T is the type of its identifiers.
    /// </summary>
    public class IntegrationMode<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio LogisticCompany; T is the type of its identifiers.
    /// </summary>
    public class LogisticCompany<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio Manufacturer; T is the type of its identifiers.
    /// </summary>
    public class Manufacturer<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio PackageUnit; T is the type of its identifiers.
    /// </summary>
    public class PackageUnit<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio PaymentCondition; T is the type of its identifiers.
    /// </summary>
    public class PaymentCondition<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio PaymentMethod; T is the type of its identifiers.
    /// </summary>
    public class PaymentMethod<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio ProductQuality; T is the type of its identifiers.
    /// </summary>
    public class ProductQuality<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio ProductType; T is the type of its identifiers.
    /// </summary>
    public class ProductType<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio PurchaseMethod; T is the type of its identifiers.
    /// </summary>
    public class PurchaseMethod<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio PurchaseOrderStatus; T is the type of its identifiers.
    /// </summary>
    public class PurchaseOrderStatus<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio PurchaseOrderSupplierStatus; T is the type of its identifiers.
    /// </summary>
    public class PurchaseOrderSupplierStatus<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio PurchaseOrderType; T is the type of its identifiers.
    /// </summary>
    public class PurchaseOrderType<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio RiskLevel; T is the type of its identifiers.
    /// </summary>
    public class RiskLevel<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio SalesExperience; T is the type of its identifiers.
    /// </summary>
    public class SalesExperience<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio TeamFunction; T is the type of its identifiers.
    /// </summary>
    public class TeamFunction<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio TypeSaleTax; T is the type of its identifiers.
    /// </summary>
    public class TypeSaleTax<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio TypeSaleTaxCalculate; T is the type of its identifiers.
    /// </summary>
    public class TypeSaleTaxCalculate<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio City; T is the type of its identifiers.
    /// </summary>
    public class City<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T GeographicalStateId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio GeographicalState; T is the type of its identifiers.
    /// </summary>
    public class GeographicalState<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T CountryId { get; set; }
    }

    /// <summary>
    /// Objeto de dominio ConfigurationTable; T is the type of its identifiers.
    /// </summary>
    public class ConfigurationTable<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T CompanyId { get; set; }

        public T CompanyTypeId { get; set; }
    }
}
