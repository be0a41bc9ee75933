/*
 * Declares a WCF service contract for Bidding records keyed by Guid, with add, get, update, delete
 * and several paged list queries, all returning awaitable Tasks.
 */
using Galsavel.Milefen.Core.Domain.Bidding;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Standard.Data;

namespace Galsavel.Milefen.Core.Contracts.Bidding.Services
{
    /// <summary>
    /// Extending IDisposable lets callers dispose a channel typed as this interface directly
    /// through it.
    /// </summary>
    [ServiceContract]
    public interface IBidding : IDisposable
    {
        [OperationContract]
        Task<Core.Domain.Bidding.Bidding<Guid>> Add(Core.Domain.Bidding.Bidding<Guid> element);
        [OperationContract]
        Task Delete(Core.Domain.Bidding.Bidding<Guid> element);
        [OperationContract]
        Task Update(Core.Domain.Bidding.Bidding<Guid> element);
        [OperationContract]
        Task<Core.Domain.Bidding.Bidding<Guid>> Get(Guid identifer);
        /// <summary>
        /// Returns a bare sequence; the other list operations, including GetListPaging with the
        /// same page and size arguments, wrap their rows in DataResult instead.
        /// </summary>
        [OperationContract]
        Task<IEnumerable<Core.Domain.Bidding.Bidding<Guid>>> GetList(int page, int size);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.Bidding<Guid>>> GetListParent(int page, int size,Guid identifier);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.Bidding<Guid>>> GetListParentOption2(int page, int size, Guid identifier);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.Bidding<Guid>>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.Bidding<Guid>>> GetListPaging(int page, int size);
    }
}
