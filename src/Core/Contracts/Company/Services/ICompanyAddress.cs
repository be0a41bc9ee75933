/*
 * Declares a WCF service contract for CompanyAddress records keyed by Guid: create, read, update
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
    public interface ICompanyAddress : IDisposable
    {
        [OperationContract]
        Task<Core.Domain.Company.CompanyAddress<Guid>> Add(Core.Domain.Company.CompanyAddress<Guid> element);
        [OperationContract]
        Task Delete(Core.Domain.Company.CompanyAddress<Guid> element);
        [OperationContract]
        Task Update(Core.Domain.Company.CompanyAddress<Guid> element);
        [OperationContract]
        Task<Core.Domain.Company.CompanyAddress<Guid>> Get(Guid identifer);
        [OperationContract]
        Task<IEnumerable<Core.Domain.Company.CompanyAddress<Guid>>> GetList(int page, int size);
        /// <summary>
        /// QueryDefinition is sent across the service boundary, so its type must be serializable by
        /// WCF and known to both client and service.
        /// </summary>
        [OperationContract]
        Task<DataResult<Core.Domain.Company.CompanyAddress<Guid>>> GetListPagingAsync(int page, int size, QueryDefinition definition);
        [OperationContract]
        Task<DataResult<Core.Domain.Company.CompanyAddress<Guid>>> GetListParent(int page, int size, Guid identifier);
    }
}
