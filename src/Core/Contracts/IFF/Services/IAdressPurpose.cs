/*
 * WCF service contract for AdressPurpose<Guid> records offering five task-based operations: add,
 * update and delete of whole elements, lookup by Guid, and a paged list.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    [ServiceContract]
    public interface IAdressPurpose:IDisposable
    {
        [OperationContract]
        Task<AdressPurpose<Guid>> Add(AdressPurpose<Guid> element);

        /// <summary>
        /// Delete takes the whole element, not just its Guid.
        /// </summary>
        [OperationContract]
        Task Delete(AdressPurpose<Guid> element);

        [OperationContract]
        Task Update(AdressPurpose<Guid> element);

        [OperationContract]
        Task<AdressPurpose<Guid>> Get(Guid identifer);

        [OperationContract]
        Task<IEnumerable<AdressPurpose<Guid>>> GetList(int page, int size);
    }
}
