/*
 * Declares a WCF service contract for CompanyContact records keyed by Guid: create, read, update
 * and delete, a bare paged list, and two DataResult-wrapped queries, one filtered by a
 * QueryDefinition and one by a parent id.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Infrastructure;
using Galsavel.Standard.Data;

namespace Galsavel.Milefen.Core.Contracts.Company.Services
{
    [ServiceContract]
    public interface ICompanyContact : IDisposable
    {
        [OperationContract]
        Task<Core.Domain.Company.CompanyContact<Guid>> Add(Core.Domain.Company.CompanyContact<Guid> element);
        [OperationContract]
        Task Delete(Core.Domain.Company.CompanyContact<Guid> element);
        [OperationContract]
        Task Update(Core.Domain.Company.CompanyContact<Guid> element);
        [OperationContract]
        Task<Core.Domain.Company.CompanyContact<Guid>> Get(Guid identifer);
        [OperationContract]
        Task<IEnumerable<Core.Domain.Company.CompanyContact<Guid>>> GetList(int page, int size);
        /// <summary>
        /// Takes a QueryDefinition from the Core.Infrastructure namespace; it travels in the WCF
        /// message, so it must stay serializable.
        /// </summary>
        [OperationContract]
        Task<DataResult<Core.Domain.Company.CompanyContact<Guid>>> GetListPagingAsync(int page, int size, QueryDefinition definition);
        /// <summary>
        /// Filters by a single parent Guid and wraps the page in DataResult.
        /// </summary>
        [OperationContract]
        Task<DataResult<Core.Domain.Company.CompanyContact<Guid>>> GetListParent(int page, int size, Guid identifier);
    }
}
