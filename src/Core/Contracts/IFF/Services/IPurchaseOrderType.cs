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
    public interface IPurchaseOrderType : IDisposable
    {
        /// <summary>
        /// Metodo para guardar el tipo de orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio de el tipo de orden de compra</param>
        /// <returns>Devuelve objeto de dominio de el tipo de orden de compra guardado</returns> 
        [OperationContract]
        Task<PurchaseOrderType<Guid>> Add(PurchaseOrderType<Guid> element);
        /// <summary>
        /// Metodo para borrar tipo de orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio de el tipo de orden de compra</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(PurchaseOrderType<Guid> element);
        /// <summary>
        /// Metodo para actualizar el tipo de orden de compra
        /// </summary>
        /// <param name="element">Objeto de dominio de el tipo de orden de compra</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(PurchaseOrderType<Guid> element);
        /// <summary>
        /// Retorna el tipo de orden de compra por id
        /// </summary>
        /// <param name="identifer">identificador de el tipo de orden de compra</param>
        /// <returns>retorna el tipo de orden de compra</returns> 
        [OperationContract]
        Task<PurchaseOrderType<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de el tipo de orden de compra
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista el tipo de orden de compra</returns> 
        [OperationContract]
        Task<IEnumerable<PurchaseOrderType<Guid>>> GetList(int page, int size);
    }
}
