/*
 * Declares a WCF service contract for BiddingWorkData records keyed by Guid: create, read, update
 * and delete, a bare paged list, two DataResult-wrapped parent queries and two bulk loads, all
 * returning awaitable Tasks.
 */
using Galsavel.Milefen.Core.Domain.Bidding;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using Galsavel.Standard.Data;

namespace Galsavel.Milefen.Core.Contracts.Bidding.Services
{
    /// <summary>
    /// Extending IDisposable lets callers dispose a channel typed as this interface.
    /// </summary>
    [ServiceContract]
    public interface IBiddingWorkData : IDisposable
    {
        [OperationContract]
        Task<Core.Domain.Bidding.BiddingWorkData<Guid>> Add(Core.Domain.Bidding.BiddingWorkData<Guid> element);
        [OperationContract]
        Task Delete(Core.Domain.Bidding.BiddingWorkData<Guid> element);
        [OperationContract]
        Task Update(Core.Domain.Bidding.BiddingWorkData<Guid> element);
        [OperationContract]
        Task<Core.Domain.Bidding.BiddingWorkData<Guid>> Get(Guid identifer);
        [OperationContract]
        Task<IEnumerable<Core.Domain.Bidding.BiddingWorkData<Guid>>> GetList(int page, int size);
        /// <summary>
        /// Unlike most sibling bidding contracts this one has no GetListParentOption2, so clients
        /// cannot use that query here.
        /// </summary>
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingWorkData<Guid>>> GetListParent(int page, int size, Guid identifer);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingWorkData<Guid>>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2);
        [OperationContract]
        Task CargueArchivo(List<XElement> xmlElements);
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);
    }
}
