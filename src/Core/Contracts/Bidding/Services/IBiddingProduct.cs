/*
 * Declares a WCF service contract for BiddingProduct records keyed by Guid: create, read, update
 * and delete, paged and filtered lists, XML and token-based bulk loads, plus a publish check over
 * a batch and a cancel operation taking a product and a contract id.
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
    public interface IBiddingProduct : IDisposable
    {
        [OperationContract]
        Task<Core.Domain.Bidding.BiddingProduct<Guid>> Add(Core.Domain.Bidding.BiddingProduct<Guid> element);
        [OperationContract]
        Task Delete(Core.Domain.Bidding.BiddingProduct<Guid> element);
        [OperationContract]
        Task Update(Core.Domain.Bidding.BiddingProduct<Guid> element);
        [OperationContract]
        Task<Core.Domain.Bidding.BiddingProduct<Guid>> Get(Guid identifer);
        [OperationContract]
        Task<IEnumerable<Core.Domain.Bidding.BiddingProduct<Guid>>> GetList(int page, int size);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingProduct<Guid>>> GetListParent(int page, int size, Guid identifer);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingProduct<Guid>>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingProduct<Guid>>> CargueArchivo(int page, int size, List<XElement> xmlElements, Guid identifier);
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);
        /// <summary>
        /// Checks a whole list of products in one call for a given user and returns
        /// BiddingCheckProducts entries rather than the products themselves.
        /// </summary>
        [OperationContract]
        Task<List<BiddingCheckProducts>> CheckPublish(List<BiddingProduct<Guid>> list, Guid UserIdentifier);
        /// <summary>
        /// Both arguments are Guids, so swapping Product and Contract at a call site still compiles
        /// but sends the wrong ids.
        /// </summary>
        [OperationContract]
        Task SetCancelProducts(Guid Product, Guid Contract);
    }
}
