using Galsavel.Milefen.Core.Domain.Product;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using Galsavel.Standard.Data;
using System.IO;

namespace Galsavel.Milefen.Core.Contracts.Product.Services
{
    /// <summary>
    /// Contrato
    /// </summary>
    [ServiceContract]
    public interface IProduct : IDisposable
    {
        /// <summary>
        /// Metodo para guardar el Producto
        /// </summary>
        /// <param name="element">Objeto de dominio del Producto</param>
        /// <returns>Devuelve objeto de dominio del Producto guardado</returns> 
        [OperationContract]
        Task<Domain.Product.Product<Guid>> Add(Domain.Product.Product<Guid> element);

        /// <summary>
        /// Metodo para borrar el Producto
        /// </summary>
        /// <param name="element">Objeto de dominio del Producto</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(Domain.Product.Product<Guid> element);

        /// <summary>
        /// Metodo para actualizar el Producto
        /// </summary>
        /// <param name="element">Objeto de dominio del Producto</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(Domain.Product.Product<Guid> element);

        /// <summary>
        /// Retorna el Producto por id
        /// </summary>
        /// <param name="identifer">identificador del Producto</param>
        /// <returns>retorna el Producto</returns> 
        [OperationContract]
        Task<Domain.Product.Product<Guid>> Get(Guid identifer);

        /// <summary>
        /// Retorna listado de Productos
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de Producto</returns> 
        [OperationContract]
        Task<IEnumerable<Domain.Product.Product<Guid>>> GetList(int page, int size);

        /// <summary>
        /// Retorna lista de elementos de dominio de Producto segun parámetros
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        [OperationContract]
        Task<DataResult<Domain.Product.Product<Guid>>> GetListPaging(int page, int size);

        /// <summary>
        /// Retorna listado de Productos en listado de XElement
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de Producto</returns> 
        [OperationContract]
        Task<List<XElement>> GetListXML(int page, int size);

        /// <summary>
        /// Retorna listado de elementos de dominio de Producto paginados según el Identificador de la Subfamilia
        /// </summary>
        /// <param name="page">Número de pagina a retornar</param>
        /// <param name="size">Tamaño de la pagina</param>
        /// <param name="identifier">Identificador de la Subfamilia por el cual se van a filtrar los resultados</param>
        /// <returns>Resultado paginado</returns>
        [OperationContract]
        Task<DataResult<Domain.Product.Product<Guid>>> GetListParent(int page, int size, Guid identifier);


        /// <summary>
        /// Takes the same parameters as GetListParent and also returns a paged DataResult. It needs
        /// its own name because WCF operation names must be unique within a contract.
        /// </summary>
        [OperationContract]
        Task<DataResult<Domain.Product.Product<Guid>>> GetListParentOption2(int page, int size, Guid identifier);

        /// <summary>
        /// The text filter comes after both Guid filters, as identifer2 between identifer and
        /// identifer3. Callers passing arguments by position must keep this order, which matches
        /// the same operation on IPurchaseOrder.
        /// </summary>
        [OperationContract]
        Task<DataResult<Domain.Product.Product<Guid>>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2);

        /// <summary>
        /// Receives a list of XElement, the same shape that GetListXML returns. Each element
        /// travels in the request message, so the message grows with the list.
        /// </summary>
        [OperationContract]
        Task CargueArchivo(List<XElement> xmlElements);

        /// <summary>
        /// The whole result is built into a MemoryStream and returned as one value rather than
        /// streamed, so the file size is bounded by memory and message limits.
        /// </summary>
        [OperationContract]
        Task<MemoryStream> GetFile();

        /// <summary>
        /// Parameter names are part of the WCF message, so renaming Token or OverWrite changes the
        /// contract for existing clients even though the method body is unaffected.
        /// </summary>
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);


    }
}
