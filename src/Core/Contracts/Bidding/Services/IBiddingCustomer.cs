/*
 * Declares a WCF service contract for BiddingCustomer records keyed by Guid: create, read, update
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
    public interface IBiddingCustomer : IDisposable
    {
        [OperationContract]
        Task<Core.Domain.Bidding.BiddingCustomer<Guid>> Add(Core.Domain.Bidding.BiddingCustomer<Guid> element);
        [OperationContract]
        Task Delete(Core.Domain.Bidding.BiddingCustomer<Guid> element);
        [OperationContract]
        Task Update(Core.Domain.Bidding.BiddingCustomer<Guid> element);
        [OperationContract]
        Task<Core.Domain.Bidding.BiddingCustomer<Guid>> Get(Guid identifer);
        [OperationContract]
        Task<IEnumerable<Core.Domain.Bidding.BiddingCustomer<Guid>>> GetList(int page, int size);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingCustomer<Guid>>> GetListParent(int page, int size, Guid identifer);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingCustomer<Guid>>> GetListParentOption2(int page, int size, Guid identifer);
        /// <summary>
        /// Bulk load from XML elements; it returns a plain Task, so callers learn only of
        /// completion or a fault.
        /// </summary>
        [OperationContract]
        Task CargueArchivo(List<XElement> xmlElements);
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);
        /// <summary>
        /// Takes two Guids and a string after page and size; identifer3 comes before identifer2, so
        /// argument order must follow the signature, not the numbering in the names.
        /// </summary>
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingCustomer<Guid>>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2);
    }
}
