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
    public interface IProductType : IDisposable
    {
        /// <summary>
        /// Metodo para guardar el tipo de producto
        /// </summary>
        /// <param name="element">Objeto de dominio de tipo de producto</param>
        /// <returns>Devuelve objeto de dominio de tipo de producto guardado</returns> 
        [OperationContract]
        Task<ProductType<Guid>> Add(ProductType<Guid> element);
        /// <summary>
        /// Metodo para borrar el tipo de producto
        /// </summary>
        /// <param name="element">Objeto de dominio de el tipo de producto</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(ProductType<Guid> element);
        /// <summary>
        /// Metodo para actualizar el tipo de producto
        /// </summary>
        /// <param name="element">Objeto de dominio del tipo de producto</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(ProductType<Guid> element);
        /// <summary>
        /// Retorna el tipo de producto por id
        /// </summary>
        /// <param name="identifer">identificador del tipo de producto</param>
        /// <returns>retorna el tipo de producto</returns> 
        [OperationContract]
        Task<ProductType<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de los tipos de producto
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de tipos de producto</returns> 
        [OperationContract]
        Task<IEnumerable<ProductType<Guid>>> GetList(int page, int size);
    }
}
