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
    public interface IIntegrationMode:IDisposable
    {
        /// <summary>
        /// Metodo para guardar la modalidad de integracion
        /// </summary>
        /// <param name="element">Objeto de dominio de la modalidad de integracion</param>
        /// <returns>Devuelve objeto de dominio modalidad de integracion guardado</returns> 
        [OperationContract]
        Task<IntegrationMode<Guid>> Add(IntegrationMode<Guid> element);
        /// <summary>
        /// Metodo para borrar la modalidad de integracion
        /// </summary>
        /// <param name="element">Objeto de dominio de la modalidad de integracion</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(IntegrationMode<Guid> element);
        /// <summary>
        /// Metodo para actualizar la modalidad de integracion
        /// </summary>
        /// <param name="element">Objeto de dominio de la modalidad de integracion</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(IntegrationMode<Guid> element);
        /// <summary>
        /// Retorna la modalidad de integracion por id
        /// </summary>
        /// <param name="identifer">identificador de la modalidad de integracion</param>
        /// <returns>retorna la modalidad de integracion</returns> 
        [OperationContract]
        Task<IntegrationMode<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de la modalidad de integracion
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de modalidad de integracion</returns> 
        [OperationContract]
        Task<IEnumerable<IntegrationMode<Guid>>> GetList(int page, int size);
    }
}
