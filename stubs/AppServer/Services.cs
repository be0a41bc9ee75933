// Stand-in for the application server: one class a contract, joining the shared operations of
// Records<T> to the contract's interface.
using Galsavel.Milefen.Core.Contracts.Bidding.Services;
using Galsavel.Milefen.Core.Contracts.Company.Services;
using Galsavel.Milefen.Core.Contracts.Contract.Services;
using Galsavel.Milefen.Core.Contracts.Customer.Services;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Contracts.PurchaseOrder.Services;
using Galsavel.Milefen.Core.Contracts.Supplier.Services;
using Galsavel.Milefen.Core.Contracts.Team.Services;
using Galsavel.Milefen.Core.Domain.Bidding;
using Galsavel.Milefen.Core.Domain.Company;
using Galsavel.Milefen.Core.Domain.Contract;
using Galsavel.Milefen.Core.Domain.Customer;
using Galsavel.Milefen.Core.Domain.IFF;
using Galsavel.Milefen.Core.Domain.PurchaseOrder;
using Galsavel.Milefen.Core.Domain.Supplier;
using Galsavel.Milefen.Core.Domain.Team;

namespace AppServer;

public class AcknowledgmentService : Records<Acknowledgment<Guid>>, IAcknowledgment { }
public class AdressPurposeService : Records<AdressPurpose<Guid>>, IAdressPurpose { }
public class AwardedOptionService : Records<AwardedOption<Guid>>, IAwardedOption { }
public class BiddinOfferSupplierService : Records<BiddinOfferSupplier<Guid>>, IBiddinOfferSupplier { }
public class BiddingService : Records<Bidding<Guid>>, IBidding { }
public class BiddingCategoryService : Records<BiddingCategory<Guid>>, IBiddingCategory { }
public class BiddingCustomerService : Records<BiddingCustomer<Guid>>, IBiddingCustomer { }
public class BiddingStatusService : Records<BiddingStatus<Guid>>, IBiddingStatus { }
public class BiddingSupplierService : Records<BiddingSupplier<Guid>>, IBiddingSupplier { }
public class BiddingWorkDataService : Records<BiddingWorkData<Guid>>, IBiddingWorkData { }
public class CategoryService : Records<Category<Guid>>, ICategory { }
public class CertificationService : Records<Certification<Guid>>, ICertification { }
public class CityService : Records<City<Guid>>, ICity { }
public class CompanyService : Records<Company<Guid>>, ICompany { }
public class CompanyAddressService : Records<CompanyAddress<Guid>>, ICompanyAddress { }
public class CompanyContactService : Records<CompanyContact<Guid>>, ICompanyContact { }
public class CompanyTypeService : Records<CompanyType<Guid>>, ICompanyType { }
public class CompanyTypeLicenseService : Records<CompanyTypeLicense<Guid>>, ICompanyTypeLicense { }
public class ContactTypeService : Records<ContactType<Guid>>, IContactType { }
public class ContractService : Records<Contract<Guid>>, IContract { }
public class ContractCategoryService : Records<ContractCategory<Guid>>, IContractCategory { }
public class ContractCustomerService : Records<ContractCustomer<Guid>>, IContractCustomer { }
public class ContractProductService : Records<ContractProduct<Guid>>, IContractProduct { }
public class ContractStatusService : Records<ContractStatus<Guid>>, IContractStatus { }
public class ContractSupplierService : Records<ContractSupplier<Guid>>, IContractSupplier { }
public class ContractSupplierStatusService : Records<ContractSupplierStatus<Guid>>, IContractSupplierStatus { }
public class CorporateSectorService : Records<CorporateSector<Guid>>, ICorporateSector { }
public class CountryService : Records<Country<Guid>>, ICountry { }
public class CurrencyService : Records<Currency<Guid>>, ICurrency { }
public class CustomerService : Records<Customer<Guid>>, ICustomer { }
public class DeliveryAgreementService : Records<DeliveryAgreement<Guid>>, IDeliveryAgreement { }
public class GeographicalStateService : Records<GeographicalState<Guid>>, IGeographicalState { }
public class IntegrationModeService : Records<IntegrationMode<Guid>>, IIntegrationMode { }
public class LogisticCompanyService : Records<LogisticCompany<Guid>>, ILogisticCompany { }
public class ManufacturerService : Records<Manufacturer<Guid>>, IManufacturer { }
public class PackageUnitService : Records<PackageUnit<Guid>>, IPackageUnit { }
public class PaymentConditionService : Records<PaymentCondition<Guid>>, IPaymentCondition { }
public class PaymentMethodService : Records<PaymentMethod<Guid>>, IPaymentMethod { }
public class ProductQualityService : Records<ProductQuality<Guid>>, IProductQuality { }
public class ProductTypeService : Records<ProductType<Guid>>, IProductType { }
public class PurchaseMethodService : Records<PurchaseMethod<Guid>>, IPurchaseMethod { }
public class PurchaseOrderService : Records<PurchaseOrder<Guid>>, IPurchaseOrder { }
public class PurchaseOrderProductService : Records<PurchaseOrderProduct<Guid>>, IPurchaseOrderProduct { }
public class PurchaseOrderStatusService : Records<PurchaseOrderStatus<Guid>>, IPurchaseOrderStatus { }
public class PurchaseOrderSupplierService : Records<PurchaseOrderSupplier<Guid>>, IPurchaseOrderSupplier { }
public class PurchaseOrderSupplierStatusService : Records<PurchaseOrderSupplierStatus<Guid>>, IPurchaseOrderSupplierStatus { }
public class PurchaseOrderTypeService : Records<PurchaseOrderType<Guid>>, IPurchaseOrderType { }
public class RiskLevelService : Records<RiskLevel<Guid>>, IRiskLevel { }
public class SalesExperienceService : Records<SalesExperience<Guid>>, ISalesExperience { }
public class SupplierAddressService : Records<SupplierAddress<Guid>>, ISupplierAddress { }
public class SupplierCategoryService : Records<SupplierCategory<Guid>>, ISupplierCategory { }
public class SupplierCertificationService : Records<SupplierCertification<Guid>>, ISupplierCertification { }
public class SupplierContactService : Records<SupplierContact<Guid>>, ISupplierContact { }
public class TeamService : Records<Team<Guid>>, ITeam { }
public class TeamFunctionService : Records<TeamFunction<Guid>>, ITeamFunction { }
public class TeamMemberService : Records<TeamMember<Guid>>, ITeamMember { }
public class TypeSaleTaxService : Records<TypeSaleTax<Guid>>, ITypeSaleTax { }
public class TypeSaleTaxCalculateService : Records<TypeSaleTaxCalculate<Guid>>, ITypeSaleTaxCalculate { }
