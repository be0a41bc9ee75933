using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Domain.PurchaseOrder;
using Galsavel.Standard.Data;

namespace Galsavel.Milefen.Core.Contracts.PurchaseOrder.Services
{
    /// <summary>
    /// Contrato
    /// </summary>
    [ServiceContract]
    public interface IPurchaseOrder : IDisposable
    {
        /// <summary>
        /// Metodo para guardar la orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio de la orden de compra</param>
        /// <returns>Devuelve objeto de dominio de la orden de compra guardado</returns> 
        [OperationContract]
        Task<Domain.PurchaseOrder.PurchaseOrder<Guid>> Add(Domain.PurchaseOrder.PurchaseOrder<Guid> element);
        /// <summary>
        /// Metodo para borrar la orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio de la orden de compra</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(Domain.PurchaseOrder.PurchaseOrder<Guid> element);
        /// <summary>
        /// Metodo para actualizar la orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio de la orden de compra</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(Domain.PurchaseOrder.PurchaseOrder<Guid> element);
        /// <summary>
        /// Retorna la orden de compra por id
        /// </summary>
        /// <param name="identifer">identificador de la orden de compra</param>
        /// <returns>retorna la orden de compra</returns> 
        [OperationContract]
        Task<Domain.PurchaseOrder.PurchaseOrder<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de ordenes de compra
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de ordenes de compra</returns> 
        [OperationContract]
        Task<IEnumerable<Domain.PurchaseOrder.PurchaseOrder<Guid>>> GetList(int page, int size);


        /// <summary>
        /// Retorna listado de ordenes de compra paginado
        /// </summary>
        /// <param name="page">Número de pagina a retornar</param>
        /// <param name="size">Tamaño de la pagina</param>
        /// <param name="identifer">Identificador del padre por el cual se van a filtrar los resultados</param>
        /// <returns>Resultado paginado</returns>
        [OperationContract]
        Task<DataResult<Domain.PurchaseOrder.PurchaseOrder<Guid>>> GetListParent(int page, int size, Guid identifer);

        /// <summary>
        /// Retorna listado de ordenes de compra paginado
        /// </summary>
        /// <param name="page">Número de pagina a retornar</param>
        /// <param name="size">Tamaño de la pagina</param>
        /// <param name="identifer">Identificador del padre por el cual se van a filtrar los resultados</param>
        /// <returns>Resultado paginado</returns>
        [OperationContract]
        Task<DataResult<Domain.PurchaseOrder.PurchaseOrder<Guid>>> GetListParentOption2(int page, int size, Guid identifer);

        /// <summary>
        /// Retorna listado de ordenes de compra filtrado por varios identificadores
        /// </summary>
        /// <param name="page">Número de pagina a retornar</param>
        /// <param name="size">Tamaño de la pagina</param>
        /// <param name="identifer">Primer identificador por el cual se van a filtrar los resultados</param>
        /// <param name="identifer3">Segundo identificador por el cual se van a filtrar los resultados</param>
        /// <param name="identifer2">Valor de texto por el cual se van a filtrar los resultados</param>
        /// <returns>Resultado paginado</returns>
        [OperationContract]
        Task<DataResult<Domain.PurchaseOrder.PurchaseOrder<Guid>>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2);


        /// <summary>
        /// Retorna lista de elementos de dominio paginados
        /// </summary>
        /// <param name="page">Número de pagina a retornar</param>
        /// <param name="size">Tamaño de la pagina</param>
        /// <returns>Resultado paginado</returns>
        [OperationContract]
        Task<DataResult<Domain.PurchaseOrder.PurchaseOrder<Guid>>> GetListPaging(int page, int size);
    }
}
