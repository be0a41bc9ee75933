/*
 * Declares a WCF service contract for BiddinOfferSupplier records keyed by Guid: single-record
 * add, get, update and delete, plain and DataResult-wrapped paged lists, and bulk operations
 * taking XML elements or a token. Every operation returns a Task, so clients await each call, and
 * the contract extends IDisposable so a channel typed as this interface can be disposed through
 * it.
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
    public interface IBiddinOfferSupplier : IDisposable
    {
        [OperationContract]
        Task<Core.Domain.Bidding.BiddinOfferSupplier<Guid>> Add(Core.Domain.Bidding.BiddinOfferSupplier<Guid> element);
        [OperationContract]
        Task Delete(Core.Domain.Bidding.BiddinOfferSupplier<Guid> element);
        [OperationContract]
        Task Update(Core.Domain.Bidding.BiddinOfferSupplier<Guid> element);
        [OperationContract]
        Task<Core.Domain.Bidding.BiddinOfferSupplier<Guid>> Get(Guid identifer);
        [OperationContract]
        Task<IEnumerable<Core.Domain.Bidding.BiddinOfferSupplier<Guid>>> GetList(int page, int size);
        /// <summary>
        /// Operation names must be unique within a WCF contract, so each list variant carries its
        /// own name instead of overloading GetListParent.
        /// </summary>
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddinOfferSupplier<Guid>>> GetListParent(int page, int size,Guid identifier);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddinOfferSupplier<Guid>>> GetListParent2( int page,  int size,  Guid identifer,  Guid identifer3,  string identifer2);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddinOfferSupplier<Guid>>> GetListParentOption2(int page, int size, Guid identifier);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddinOfferSupplier<Guid>>> CargueArchivo(int page, int size, List<XElement> xmlElements, Guid identifier);
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);
    }
}
