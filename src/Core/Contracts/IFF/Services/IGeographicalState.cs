using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Domain.IFF;
using Galsavel.Standard.Data;

namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    /// <summary>
    /// Contrato
    /// </summary>
    [ServiceContract]
    public interface IGeographicalState : IDisposable
    {
        /// <summary>
        /// Metodo para guardar el Departamento
        /// </summary>
        /// <param name="element">Objeto de dominio de Departamento</param>
        /// <returns>Devuelve objeto de dominio del Departamento guardado</returns> 
        [OperationContract]
        Task<GeographicalState<Guid>> Add(GeographicalState<Guid> element);
        /// <summary>
        /// Metodo para borrar el Departamento
        /// </summary>
        /// <param name="element">Objeto de dominio de el Departamento</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(GeographicalState<Guid> element);
        /// <summary>
        /// Metodo para actualizar el Departamento
        /// </summary>
        /// <param name="element">Objeto de dominio del Departamento</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(GeographicalState<Guid> element);
        /// <summary>
        /// Retorna el Departamento por id
        /// </summary>
        /// <param name="identifer">identificador del Departamento</param>
        /// <returns>retorna el Departamento</returns> 
        [OperationContract]
        Task<GeographicalState<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de de Departamentos
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de Departamento</returns> 
        [OperationContract]
        Task<IEnumerable<GeographicalState<Guid>>> GetList(int page, int size);
        /// <summary>
        /// Retorna listado de Departamentos paginado
        /// </summary>
        /// <param name="page">Número de pagina a retornar</param>
        /// <param name="size">Tamaño de la pagina</param>
        /// <param name="identifier">Identificador del padre por el cual se van a filtrar los resultados</param>
        /// <returns>Resultado paginado</returns>
        [OperationContract]
        Task<DataResult<GeographicalState<Guid>>> GetListParent(int page, int size, Guid identifier);
    }
}
