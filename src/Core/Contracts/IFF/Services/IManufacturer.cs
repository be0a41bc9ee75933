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
    public interface IManufacturer : IDisposable
    {
        /// <summary>
        /// Metodo para guardar el Fabricante
        /// </summary>
        /// <param name="element">Objeto de dominio del Fabricante</param>
        /// <returns>Devuelve objeto de dominio del Fabricante guardado</returns> 
        [OperationContract]
        Task<Manufacturer<Guid>> Add(Manufacturer<Guid> element);
        /// <summary>
        /// Metodo para borrar el Fabricante
        /// </summary>
        /// <param name="element">Objeto de dominio del Fabricante</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(Manufacturer<Guid> element);
        /// <summary>
        /// Metodo para actualizar el Fabricante
        /// </summary>
        /// <param name="element">Objeto de dominio de el Fabricante</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(Manufacturer<Guid> element);
        /// <summary>
        /// Retorna el Fabricante por id
        /// </summary>
        /// <param name="identifer">identificador del Fabricante</param>
        /// <returns>retorna el Fabricante</returns> 
        [OperationContract]
        Task<Manufacturer<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de Fabricantes
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de Fabricante </returns> 
        [OperationContract]
        Task<IEnumerable<Manufacturer<Guid>>> GetList(int page, int size);
    }
}
