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
    public interface IPurchaseMethod : IDisposable
    {
        /// <summary>
        /// Metodo para guardar el metodo de compra
        /// </summary>
        /// <param name="element">Objeto de dominio del metodo de compra</param>
        /// <returns>Devuelve objeto de dominio metodo de compra guardado</returns> 
        [OperationContract]
        Task<PurchaseMethod<Guid>> Add(PurchaseMethod<Guid> element);
        /// <summary>
        /// Metodo para borrar el metodo de compra
        /// </summary>
        /// <param name="element">Objeto de dominio de el metodo de compra</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(PurchaseMethod<Guid> element);
        /// <summary>
        /// Metodo para actualizar el metodo de compra
        /// </summary>
        /// <param name="element">Objeto de dominio del metodo de compra</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(PurchaseMethod<Guid> element);
        /// <summary>
        /// Retorna el metodo de compra por id
        /// </summary>
        /// <param name="identifer">identificador de el metodo de compra</param>
        /// <returns>retorna el metodo de compra</returns> 
        [OperationContract]
        Task<PurchaseMethod<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de el metodo de compra
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de metodo de compra</returns> 
        [OperationContract]
        Task<IEnumerable<PurchaseMethod<Guid>>> GetList(int page, int size);
    }
}
