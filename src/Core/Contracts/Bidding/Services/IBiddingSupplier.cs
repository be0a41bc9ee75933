/*
 * Declares a WCF service contract for BiddingSupplier records keyed by Guid: create, read, update
 * and delete, paged and filtered lists, and two bulk operations, all returning awaitable Tasks.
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
    [ServiceContract]
    public interface IBiddingSupplier : IDisposable
    {
        [OperationContract]
        Task<Core.Domain.Bidding.BiddingSupplier<Guid>> Add(Core.Domain.Bidding.BiddingSupplier<Guid> element);
        [OperationContract]
        Task Delete(Core.Domain.Bidding.BiddingSupplier<Guid> element);
        [OperationContract]
        Task Update(Core.Domain.Bidding.BiddingSupplier<Guid> element);
        [OperationContract]
        Task<Core.Domain.Bidding.BiddingSupplier<Guid>> Get(Guid identifer);
        [OperationContract]
        Task<IEnumerable<Core.Domain.Bidding.BiddingSupplier<Guid>>> GetList(int page, int size);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingSupplier<Guid>>> GetListParent(int page, int size, Guid identifer);
        /// <summary>
        /// Has the same signature as GetListParent; only the operation name decides which service
        /// operation a call dispatches to.
        /// </summary>
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingSupplier<Guid>>> GetListParentOption2(int page, int size, Guid identifer);

        /// <summary>
        /// Bulk load from a list of XML elements with no return value, unlike the offer-supplier
        /// and product contracts whose CargueArchivo returns a DataResult page.
        /// </summary>
        [OperationContract]
        Task CargueArchivo(List<XElement> xmlElements);
        /// <summary>
        /// Carries no payload beyond a Guid token and the OverWrite flag.
        /// </summary>
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingSupplier<Guid>>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2);
    }
}
