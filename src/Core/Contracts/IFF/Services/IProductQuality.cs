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
    public interface IProductQuality : IDisposable
    {
        /// <summary>
        /// Metodo para guardar la calidad del producto
        /// </summary>
        /// <param name="element">Objeto de dominio de la calidad del producto</param>
        /// <returns>Devuelve objeto de dominio calidad del producto guardado</returns> 
        [OperationContract]
        Task<ProductQuality<Guid>> Add(ProductQuality<Guid> element);
        /// <summary>
        /// Metodo para borrar la calidad del producto
        /// </summary>
        /// <param name="element">Objeto de dominio de la calidad del producto</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(ProductQuality<Guid> element);
        /// <summary>
        /// Metodo para actualizar la calidad del producto
        /// </summary>
        /// <param name="element">Objeto de dominio de la calidad del producto</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(ProductQuality<Guid> element);
        /// <summary>
        /// Retorna la calidad del producto por id
        /// </summary>
        /// <param name="identifer">identificador de la calidad del producto</param>
        /// <returns>retorna la calidad del producto</returns> 
        [OperationContract]
        Task<ProductQuality<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de la calidad del producto
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de calidad del producto</returns> 
        [OperationContract]
        Task<IEnumerable<ProductQuality<Guid>>> GetList(int page, int size);
    }
}
