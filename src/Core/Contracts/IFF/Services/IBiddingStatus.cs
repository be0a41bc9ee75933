/*
 * WCF service contract for BiddingStatus<Guid> records, exposing add, update, delete, lookup by
 * Guid and a paged list as asynchronous Task-returning operations.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    [ServiceContract]
    public interface IBiddingStatus:IDisposable
    {
        [OperationContract]
        Task<BiddingStatus<Guid>> Add(BiddingStatus<Guid> element);

        [OperationContract]
        Task Delete(BiddingStatus<Guid> element);

        /// <summary>
        /// Update returns a bare Task, so callers learn only whether it completed or faulted, not
        /// the stored element.
        /// </summary>
        [OperationContract]
        Task Update(BiddingStatus<Guid> element);

        [OperationContract]
        Task<BiddingStatus<Guid>> Get(Guid identifer);

        [OperationContract]
        Task<IEnumerable<BiddingStatus<Guid>>> GetList(int page, int size);
    }
}
