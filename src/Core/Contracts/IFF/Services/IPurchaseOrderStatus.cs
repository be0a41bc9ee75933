using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Domain.IFF;

namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    /// <summary>
    /// Contrato
    /// </summary>
    [ServiceContract]
    public interface IPurchaseOrderStatus : IDisposable
    {
        /// <summary>
        /// Metodo para guardar el estado de la orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio de el estado de la orden de compra</param>
        /// <returns>Devuelve objeto de dominio de el estado de la orden de compra guardado</returns> 
        [OperationContract]
        Task<PurchaseOrderStatus<Guid>> Add(PurchaseOrderStatus<Guid> element);
        /// <summary>
        /// Metodo para borrar el estado de la orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio del estado de la orden de compra</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(PurchaseOrderStatus<Guid> element);
        /// <summary>
        /// Metodo para actualizar el estado de la orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio de el estado de la orden de compra</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(PurchaseOrderStatus<Guid> element);
        /// <summary>
        /// Retorna el estado de la orden de compra por id
        /// </summary>
        /// <param name="identifer">identificador de el estado de la orden de compra</param>
        /// <returns>retorna el estado de la orden de compra</returns> 
        [OperationContract]
        Task<PurchaseOrderStatus<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de el estado de la orden de compra
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de estado de la orden de compra</returns> 
        [OperationContract]
        Task<IEnumerable<PurchaseOrderStatus<Guid>>> GetList(int page, int size);
    }
}
