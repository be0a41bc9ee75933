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
    public interface IPurchaseOrderSupplierStatus : IDisposable
    {
        /// <summary>
        /// Metodo para guardar el estado de proveedor de la orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio del estado de proveedor de la orden de compra</param>
        /// <returns>Devuelve objeto de dominio del estado de proveedor de la orden de compra guardado</returns> 
        [OperationContract]
        Task<PurchaseOrderSupplierStatus<Guid>> Add(PurchaseOrderSupplierStatus<Guid> element);
        /// <summary>
        /// Metodo para borrar el estado de proveedor de la orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio del estado de proveedor de la orden de compra</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(PurchaseOrderSupplierStatus<Guid> element);
        /// <summary>
        /// Metodo para actualizar el estado de proveedor de la orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio del estado de proveedor de la orden de compra</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(PurchaseOrderSupplierStatus<Guid> element);
        /// <summary>
        /// Retorna el estado de proveedor de la orden de compra por id
        /// </summary>
        /// <param name="identifer">identificador del estado de proveedor de la orden de compra</param>
        /// <returns>retorna el estado de proveedor de la orden de compra</returns> 
        [OperationContract]
        Task<PurchaseOrderSupplierStatus<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de los estados de proveedor de la orden de compra
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de estados de proveedor de la orden de compra</returns> 
        [OperationContract]
        Task<IEnumerable<PurchaseOrderSupplierStatus<Guid>>> GetList(int page, int size);
    }
}
