using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Linq;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Domain.Supplier;
using Galsavel.Standard.Data;

#region Schema
/// <host>
///   <baseAddresses>
///      <add baseAddress="http://localhost:15191/Services/Supplier"/>
///   </baseAddresses>
/// </host>
/// <client>
///   <endpoint name="SupplierService"  contract="Galsavel.Milefen.Core.Contracts.Supplier.Services.ISupplier" binding="wsHttpBinding"></endpoint>
/// </client>
#endregion

namespace Galsavel.Milefen.Core.Contracts.Supplier.Services
{
    /// <summary>
    /// WCF service contract for suppliers. Besides CRUD it covers approval, lookup by TIN, scoring
    /// and formula storage. Disposable like the other proxies.
    /// </summary>
    [ServiceContract]
    public interface ISupplier : IDisposable
    {
        #region CRUD

        /// <summary>
        /// Metodo encargado de realizar la creada de un Supplier
        /// </summary>
        [OperationContract]
        Task<Core.Domain.Supplier.Supplier<Guid>> Add(Core.Domain.Supplier.Supplier<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la eliminacion de un Supplier
        /// </summary>
        [OperationContract]
        Task Delete(Core.Domain.Supplier.Supplier<Guid> element);

        /// <summary>
        ///  Metodo encargado de realizar la actualizacion de un Supplier
        /// </summary>
        [OperationContract]
        Task Update(Core.Domain.Supplier.Supplier<Guid> element);

        /// <summary>
        ///  Metodo encargado de realizar la aprobacion de un Supplier
        /// </summary>
        [OperationContract]
        Task SupplierApprove(Core.Domain.Supplier.Supplier<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de un Supplier
        /// </summary>    
        [OperationContract]
        Task<Core.Domain.Supplier.Supplier<Guid>> Get(Guid identifer);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de la lista de Proveedor
        /// </summary>    
        [OperationContract]
        Task<IEnumerable<Core.Domain.Supplier.Supplier<Guid>>> GetList(int page, int size);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de un Proveedor por TIN
        /// </summary>    
        [OperationContract]
        Task<Core.Domain.Supplier.Supplier<Guid>> GetByTIN(string TIN);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de la lista de Proveedor
        /// </summary>    
        [OperationContract]
        Task<DataResult<Core.Domain.Supplier.Supplier<Guid>>> GetListSupplier(int page, int size, bool aprobado);

        /// <summary>
        /// Filters by two Guids and a string, in the order identifier, identifier3, identifier2.
        /// Arguments are positional, so that order must be kept.
        /// </summary>
        [OperationContract]
        Task<DataResult<Core.Domain.Supplier.Supplier<Guid>>> GetListParent3(int page, int size, Guid identifier, Guid identifier3, string identifier2);

        /// <summary>
        /// Paged list under a single parent identifier, wrapped in DataResult.
        /// </summary>
        [OperationContract]
        Task<DataResult<Core.Domain.Supplier.Supplier<Guid>>> GetListParent(int page, int size, Guid identifier);

        #endregion

        #region  Metodos

        /// <summary>
        /// Metodo encargado de realizar la operacion de evaluar
        /// </summary>
        [OperationContract]
        Task<decimal> Evaluation(Core.Domain.Supplier.Supplier<Guid> supplier);

        #endregion

        /// <summary>
        /// Reads the stored Formula object.
        /// </summary>
        [OperationContract]
        Task<Formula> GetFormula();

        /// <summary>
        /// Stores the formula as a plain string. It reads back through GetFormula as a Formula, so
        /// the two calls do not share one type.
        /// </summary>
        [OperationContract]
        Task SaveFormula(string formula);
    }

    /// <summary>
    /// WCF service contract for supplier addresses. Paging by owner is done through
    /// GetListPaginadoById, since there is no GetListParent.
    /// </summary>
    [ServiceContract]
    public interface ISupplierAddress : IDisposable
    {
        #region CRUD

        /// <summary>
        /// Metodo encargado de realizar la creada de un SupplierAddress
        /// </summary>
        [OperationContract]
        Task<SupplierAddress<Guid>> Add(SupplierAddress<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la eliminacion de un SupplierAddress
        /// </summary>
        [OperationContract]
        Task Delete(SupplierAddress<Guid> element);

        /// <summary>
        ///  Metodo encargado de realizar la actualizacion de un SupplierAddress
        /// </summary>
        [OperationContract]
        Task Update(SupplierAddress<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de un SupplierAddress
        /// </summary>    
        [OperationContract]
        Task<SupplierAddress<Guid>> Get(Guid identifer);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de la lista de SupplierAddress
        /// </summary>    
        [OperationContract]
        Task<IEnumerable<SupplierAddress<Guid>>> GetList(int page, int size);

        /// <summary>
        /// Metodo encargado de realizar la obtencion de la lista de SupplierAddress con paginado añadiendole la id
        /// </summary>
        /// <param name="page">Pagina</param>
        /// <param name="size">Tamaño</param>
        /// <param name="Id">Identificador</param>
        [OperationContract]
        Task<DataResult<SupplierAddress<Guid>>> GetListPaginadoById(int page, int size, Guid Id);
        #endregion
    }

    /// <summary>
    /// WCF service contract for supplier categories. It has the parent lists, XML and spreadsheet
    /// import, and a by-id paged list.
    /// </summary>
    [ServiceContract]
    public interface ISupplierCategory : IDisposable
    {
        #region CRUD

        /// <summary>
        /// Metodo encargado de realizar la creada de un SupplierCategory
        /// </summary>
        [OperationContract]
        Task<SupplierCategory<Guid>> Add(SupplierCategory<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la eliminacion de un SupplierCategory
        /// </summary>
        [OperationContract]
        Task Delete(SupplierCategory<Guid> element);

        /// <summary>
        ///  Metodo encargado de realizar la actualizacion de un SupplierCategory
        /// </summary>
        [OperationContract]
        Task Update(SupplierCategory<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de un SupplierCategory
        /// </summary>    
        [OperationContract]
        Task<SupplierCategory<Guid>> Get(Guid identifer);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de la lista de categorias
        /// </summary>    
        [OperationContract]
        Task<IEnumerable<SupplierCategory<Guid>>> GetList(int page, int size);

        /// <summary>
        /// Paged list under one parent identifier.
        /// </summary>
        [OperationContract]
        Task<DataResult<SupplierCategory<Guid>>> GetListParent(int page, int size, Guid identifer);

        /// <summary>
        /// Same parameters as GetListParent; the variant is chosen by name.
        /// </summary>
        [OperationContract]
        Task<DataResult<SupplierCategory<Guid>>> GetListParentOption2(int page, int size, Guid identifer);

        #endregion
        #region
        /// <summary>
        /// Bulk load from XML elements. It returns no data, only completion.
        /// </summary>
        [OperationContract]
        Task CargueArchivo(List<XElement> xmlElements);


        /// <summary>
        /// Spreadsheet import keyed by a token Guid, with an OverWrite flag.
        /// </summary>
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);

        /// <summary>
        /// Paged list by Id, returned in the same DataResult shape as the parent lists.
        /// </summary>
        [OperationContract]
        Task<DataResult<SupplierCategory<Guid>>> GetListPaginadoById(int page, int size, Guid Id);

        #endregion
    }

    /// <summary>
    /// WCF service contract for supplier contacts, with the same operation set as ISupplierAddress.
    /// </summary>
    [ServiceContract]
    public interface ISupplierContact : IDisposable
    {
        #region CRUD

        /// <summary>
        /// Metodo encargado de realizar la creada de un SupplierContact
        /// </summary>
        [OperationContract]
        Task<SupplierContact<Guid>> Add(SupplierContact<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la eliminacion de un SupplierContact
        /// </summary>
        [OperationContract]
        Task Delete(SupplierContact<Guid> element);

        /// <summary>
        ///  Metodo encargado de realizar la actualizacion de un SupplierContact
        /// </summary>
        [OperationContract]
        Task Update(SupplierContact<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de un SupplierContact
        /// </summary>    
        [OperationContract]
        Task<SupplierContact<Guid>> Get(Guid identifer);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de la lista de SupplierContact
        /// </summary>    
        [OperationContract]
        Task<IEnumerable<SupplierContact<Guid>>> GetList(int page, int size);

        /// <summary>
        /// Metodo encargado de realizar la obtencion de la lista de SupplierContact con paginado añadiendole la id
        /// </summary>
        /// <param name="page">Pagina</param>
        /// <param name="size">Tamaño</param>
        /// <param name="Id">Identificador</param>
        [OperationContract]
        Task<DataResult<SupplierContact<Guid>>> GetListPaginadoById(int page, int size, Guid Id);
        #endregion
    }

    /// <summary>
    /// WCF service contract for supplier certifications, with the same operation set as
    /// ISupplierCategory.
    /// </summary>
    [ServiceContract]
    public interface ISupplierCertification : IDisposable
    {
        #region CRUD

        /// <summary>
        /// Metodo encargado de realizar la creada de un SupplierCertification
        /// </summary>
        [OperationContract]
        Task<SupplierCertification<Guid>> Add(SupplierCertification<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la eliminacion de un SupplierCertification
        /// </summary>
        [OperationContract]
        Task Delete(SupplierCertification<Guid> element);

        /// <summary>
        ///  Metodo encargado de realizar la actualizacion de un SupplierCertification
        /// </summary>
        [OperationContract]
        Task Update(SupplierCertification<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de un SupplierCertification
        /// </summary>    
        [OperationContract]
        Task<SupplierCertification<Guid>> Get(Guid identifer);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de la lista de SupplierCertification
        /// </summary>    
        [OperationContract]
        Task<IEnumerable<SupplierCertification<Guid>>> GetList(int page, int size);

        /// <summary>
        /// Paged list under one parent identifier.
        /// </summary>
        [OperationContract]
        Task<DataResult<SupplierCertification<Guid>>> GetListParent(int page, int size, Guid identifer);

        /// <summary>
        /// Same parameters as GetListParent; the variant is chosen by name.
        /// </summary>
        [OperationContract]
        Task<DataResult<SupplierCertification<Guid>>> GetListParentOption2(int page, int size, Guid identifer);

        #endregion

        #region
        /// <summary>
        /// Bulk load from XML elements, returning completion only.
        /// </summary>
        [OperationContract]
        Task CargueArchivo(List<XElement> xmlElements);


        /// <summary>
        /// Spreadsheet import keyed by a token Guid, with an OverWrite flag.
        /// </summary>
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);

        /// <summary>
        /// Paged list by Id, wrapped in DataResult.
        /// </summary>
        [OperationContract]
        Task<DataResult<SupplierCertification<Guid>>> GetListPaginadoById(int page, int size, Guid Id);
        #endregion
    }
}
