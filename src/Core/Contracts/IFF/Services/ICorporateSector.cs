/*
 * WCF service contract for CorporateSector<Guid> records with the same five task-based operations
 * as its sibling contracts: add, update, delete, Guid lookup and a paged list.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    [ServiceContract]
    public interface ICorporateSector:IDisposable
    {
        /// <summary>
        /// Add, Update and Delete all send the whole element through the message.
        /// </summary>
        [OperationContract]
        Task<CorporateSector<Guid>> Add(CorporateSector<Guid> element);

        [OperationContract]
        Task Delete(CorporateSector<Guid> element);

        [OperationContract]
        Task Update(CorporateSector<Guid> element);

        [OperationContract]
        Task<CorporateSector<Guid>> Get(Guid identifer);

        [OperationContract]
        Task<IEnumerable<CorporateSector<Guid>>> GetList(int page, int size);
    }
}
