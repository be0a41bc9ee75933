using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using Galsavel.Milefen.Core.Domain.PurchaseOrder;
using Galsavel.Standard.Data;


#region Schema

// <host>
//  <baseAddresses >
//    <add baseAddress="http://localhost:15191/Services/PurchaseOrdenProduct"/>
//  </baseAddresses>
//</host>
//<client>
//  <endpoint  name ="PurchaseOrderProductService"  contract="Galsavel.Milefen.Core.Contracts.PurchaseOrder.Services.IPurchaseOrderProduct"  binding="wsHttpBinding"></endpoint>
//</client>
#endregion

namespace Galsavel.Milefen.Core.Contracts.PurchaseOrder.Services
{
    /// <summary>
    /// WCF service contract for purchase-order products; the client resolves it through the
    /// endpoint named in the schema region above. It extends IDisposable, so a proxy holds a
    /// channel and should be disposed once the caller is done with it.
    /// </summary>
    [ServiceContract]
    public interface IPurchaseOrderProduct : IDisposable
    {
        #region CRUD

        /// <summary>
        /// Metodo encargado de realizar la creada de un PurchaseOrderProduct
        /// </summary>
        [OperationContract]
        Task<PurchaseOrderProduct<Guid>> Add(PurchaseOrderProduct<Guid> element);


        /// <summary>
        /// Metodo encargado de realizar la eliminacion de un PurchaseOrderProduct
        /// </summary>
        [OperationContract]
        Task Delete(PurchaseOrderProduct<Guid> element);

        /// <summary>
        ///  Metodo encargado de realizar la actualizacion de un PurchaseOrderProduct
        /// </summary>
        [OperationContract]
        Task Update(PurchaseOrderProduct<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de un PurchaseOrderProduct
        /// </summary>    
        [OperationContract]
        Task<PurchaseOrderProduct<Guid>> Get(Guid identifer);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de la lista de PurchaseOrderProduct
        /// </summary>    
        [OperationContract]
        Task<IEnumerable<PurchaseOrderProduct<Guid>>> GetList(int page, int size);


        /// <summary>
        /// Paged list filtered by one parent identifier. Unlike GetList, it returns a DataResult
        /// wrapper, not a bare sequence.
        /// </summary>
        [OperationContract]
        Task<DataResult<PurchaseOrderProduct<Guid>>> GetListParent(int page, int size, Guid identifer);

        /// <summary>
        /// Same signature as GetListParent, so a caller cannot tell the two apart by their
        /// parameters and must pick between them by name.
        /// </summary>
        [OperationContract]
        Task<DataResult<PurchaseOrderProduct<Guid>>> GetListParentOption2(int page, int size, Guid identifer);

        /// <summary>
        /// Filters by two Guid identifiers and one string. The parameter names follow the order
        /// identifer, identifer3, identifer2, so arguments must be passed by position with care.
        /// </summary>
        [OperationContract]
        Task<DataResult<PurchaseOrderProduct<Guid>>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2);
        #endregion

        /// <summary>
        /// Bulk load from XML elements scoped to one identifier, returning a paged DataResult. It
        /// is the only CargueArchivo in these contracts that takes paging arguments and returns
        /// data.
        /// </summary>
        [OperationContract]
        Task<DataResult<PurchaseOrderProduct<Guid>>> CargueArchivo(int page, int size, List<XElement> xmlElements, Guid identifier);

        /// <summary>
        /// Spreadsheet import keyed by a token Guid. OverWrite is passed through to the service as
        /// given.
        /// </summary>
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);
    }

    /// <summary>
    /// WCF service contract for purchase-order suppliers, shaped like IPurchaseOrderProduct, and
    /// also disposable.
    /// </summary>
    [ServiceContract]
    public interface IPurchaseOrderSupplier : IDisposable
    {
        #region CRUD

        /// <summary>
        /// Metodo encargado de realizar la creada de un PurchaseOrderSupplier
        /// </summary>
        [OperationContract]
        Task<PurchaseOrderSupplier<Guid>> Add(PurchaseOrderSupplier<Guid> element);


        /// <summary>
        /// Metodo encargado de realizar la eliminacion de un PurchaseOrderSupplier
        /// </summary>
        [OperationContract]
        Task Delete(PurchaseOrderSupplier<Guid> element);

        /// <summary>
        ///  Metodo encargado de realizar la actualizacion de un PurchaseOrderSupplier
        /// </summary>
        [OperationContract]
        Task Update(PurchaseOrderSupplier<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de un PurchaseOrderSupplier
        /// </summary>    
        [OperationContract]
        Task<PurchaseOrderSupplier<Guid>> Get(Guid identifer);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de la lista de PurchaseOrderSupplier
        /// </summary>    
        [OperationContract]
        Task<IEnumerable<PurchaseOrderSupplier<Guid>>> GetList(int page, int size);


        /// <summary>
        /// Paged list under a single parent identifier, wrapped in DataResult.
        /// </summary>
        [OperationContract]
        Task<DataResult<PurchaseOrderSupplier<Guid>>> GetListParent(int page, int size, Guid identifer);

        /// <summary>
        /// Same parameters as GetListParent; the service chooses the variant by operation name.
        /// </summary>
        [OperationContract]
        Task<DataResult<PurchaseOrderSupplier<Guid>>> GetListParentOption2(int page, int size, Guid identifer);

        /// <summary>
        /// Takes two Guids and a string in the order identifer, identifer3, identifer2. Positional
        /// arguments must match that order.
        /// </summary>
        [OperationContract]
        Task<DataResult<PurchaseOrderSupplier<Guid>>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2);
        #endregion

        /// <summary>
        /// Bulk load from XML elements. It returns only a Task, so the caller gets no result set,
        /// just completion or a fault.
        /// </summary>
        [OperationContract]
        Task CargueArchivo(List<XElement> xmlElements);

        /// <summary>
        /// Spreadsheet import keyed by a token Guid, with an OverWrite flag.
        /// </summary>
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);
    }
}
