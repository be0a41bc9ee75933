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
    public interface ILogisticCompany : IDisposable
    {
        /// <summary>
        /// Metodo para guardar la empresa de logistica
        /// </summary>
        /// <param name="element">Objeto de dominio de empresa de logistica</param>
        /// <returns>Devuelve objeto de dominio empresa de logistica guardado</returns> 
        [OperationContract]
        Task<LogisticCompany<Guid>> Add(LogisticCompany<Guid> element);
        /// <summary>
        /// Metodo para borrar la empresa de logistica
        /// </summary>
        /// <param name="element">Objeto de dominio de la empresa de logistica</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(LogisticCompany<Guid> element);
        /// <summary>
        /// Metodo para actualizar la empresa de logistica
        /// </summary>
        /// <param name="element">Objeto de dominio de la empresa de logistica</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(LogisticCompany<Guid> element);
        /// <summary>
        /// Retorna la empresa de logistica por id
        /// </summary>
        /// <param name="identifer">identificador de la empresa de logistica</param>
        /// <returns>retorna la empresa de logistica</returns> 
        [OperationContract]
        Task<LogisticCompany<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de la empresa de logistica
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de empresa de logistica</returns> 
        [OperationContract]
        Task<IEnumerable<LogisticCompany<Guid>>> GetList(int page, int size);
    }
}
