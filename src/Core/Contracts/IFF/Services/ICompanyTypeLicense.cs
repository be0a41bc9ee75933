/*
 * WCF service contract for CompanyTypeLicense<Guid> records with task-based add, update and delete
 * of whole elements, lookup by Guid, and a list paged by page and size.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    [ServiceContract]
    public interface ICompanyTypeLicense:IDisposable
    {
        [OperationContract]
        Task<CompanyTypeLicense<Guid>> Add(CompanyTypeLicense<Guid> element);

        [OperationContract]
        Task Delete(CompanyTypeLicense<Guid> element);

        [OperationContract]
        Task Update(CompanyTypeLicense<Guid> element);

        [OperationContract]
        Task<CompanyTypeLicense<Guid>> Get(Guid identifer);

        /// <summary>
        /// Only page and size shape this list; no operation here filters by another Guid.
        /// </summary>
        [OperationContract]
        Task<IEnumerable<CompanyTypeLicense<Guid>>> GetList(int page, int size);
    }
}
