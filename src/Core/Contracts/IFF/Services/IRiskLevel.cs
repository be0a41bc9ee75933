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
    public interface IRiskLevel : IDisposable
    {
        /// <summary>
        /// Metodo para guardar el nivel de riesgo
        /// </summary>
        /// <param name="element">Objeto de dominio del nivel de riesgo</param>
        /// <returns>Devuelve objeto de dominio nivel de riesgo guardado</returns> 
        [OperationContract]
        Task<RiskLevel<Guid>> Add(RiskLevel<Guid> element);
        /// <summary>
        /// Metodo para borrar el nivel de riesgo
        /// </summary>
        /// <param name="element">Objeto de dominio de el nivel de riesgo</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(RiskLevel<Guid> element);
        /// <summary>
        /// Metodo para actualizar el nivel de riesgo
        /// </summary>
        /// <param name="element">Objeto de dominio del nivel de riesgo</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(RiskLevel<Guid> element);
        /// <summary>
        /// Retorna el nivel de riesgo por id
        /// </summary>
        /// <param name="identifer">identificador de el nivel de riesgo</param>
        /// <returns>retorna el nivel de riesgo</returns> 
        [OperationContract]
        Task<RiskLevel<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de el nivel de riesgo
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de nivel de riesgo</returns> 
        [OperationContract]
        Task<IEnumerable<RiskLevel<Guid>>> GetList(int page, int size);
    }
}
