/*
 * Declares a minimal WCF service contract for Company records keyed by Guid: add, get, update,
 * delete and a bare paged list, each an awaitable Task.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Core.Contracts.Company.Services
{
    [ServiceContract]
    public interface ICompany : IDisposable
    {
        [OperationContract]
        Task<Core.Domain.Company.Company<Guid>> Add(Core.Domain.Company.Company<Guid> element);
        [OperationContract]
        Task Delete(Core.Domain.Company.Company<Guid> element);
        [OperationContract]
        Task Update(Core.Domain.Company.Company<Guid> element);
        [OperationContract]
        Task<Core.Domain.Company.Company<Guid>> Get(Guid identifer);
        /// <summary>
        /// Returns only the requested page with no DataResult wrapper, unlike the address and
        /// contact contracts.
        /// </summary>
        [OperationContract]
        Task<IEnumerable<Core.Domain.Company.Company<Guid>>> GetList(int page, int size);
    }
}
