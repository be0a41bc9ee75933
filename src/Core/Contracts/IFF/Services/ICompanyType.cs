/*
 * WCF service contract for CompanyType<Guid> records: five task-based operations covering add,
 * update, delete, lookup by Guid and a paged list.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    /// <summary>
    /// The interface extends IDisposable, so callers should dispose the proxy or instance they
    /// hold.
    /// </summary>
    [ServiceContract]
    public interface ICompanyType:IDisposable
    {
        [OperationContract]
        Task<CompanyType<Guid>> Add(CompanyType<Guid> element);

        [OperationContract]
        Task Delete(CompanyType<Guid> element);

        [OperationContract]
        Task Update(CompanyType<Guid> element);

        [OperationContract]
        Task<CompanyType<Guid>> Get(Guid identifer);

        [OperationContract]
        Task<IEnumerable<CompanyType<Guid>>> GetList(int page, int size);
    }
}
