/*
 * Declares a WCF service contract for BiddingCategory records keyed by Guid: create, read, update
 * and delete, paged lists returned bare or wrapped in DataResult, and two bulk operations.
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
    public interface IBiddingCategory : IDisposable
    {
        [OperationContract]
        Task<Core.Domain.Bidding.BiddingCategory<Guid>> Add(Core.Domain.Bidding.BiddingCategory<Guid> element);
        [OperationContract]
        Task Delete(Core.Domain.Bidding.BiddingCategory<Guid> element);
        [OperationContract]
        Task Update(Core.Domain.Bidding.BiddingCategory<Guid> element);
        [OperationContract]
        Task<Core.Domain.Bidding.BiddingCategory<Guid>> Get(Guid identifer);
        [OperationContract]
        Task<IEnumerable<Core.Domain.Bidding.BiddingCategory<Guid>>> GetList(int page, int size);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingCategory<Guid>>> GetListParent(int page, int size,Guid identifer);
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingCategory<Guid>>> GetListParentOption2(int page, int size, Guid identifer);
        /// <summary>
        /// Takes the XML elements as a List&lt;XElement&gt;, which WCF carries as XML content;
        /// unlike the offer-supplier and product contracts, this variant returns no page of
        /// results.
        /// </summary>
        [OperationContract]
        Task CargueArchivo(List<XElement> xmlElements);
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);
        /// <summary>
        /// Takes the parent id under the name Id rather than identifer; parameter names form part
        /// of the WCF message, so renaming one changes the wire contract.
        /// </summary>
        [OperationContract]
        Task<DataResult<Core.Domain.Bidding.BiddingCategory<Guid>>> GetListPaginadoById(int page, int size, Guid Id);
    }
}
