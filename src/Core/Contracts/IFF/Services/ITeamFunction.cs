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
    public interface ITeamFunction : IDisposable
    {
        /// <summary>
        /// Metodo para guardar el cargo de la persona de contacto
        /// </summary>
        /// <param name="element">Objeto de dominio el cargo de la persona de contacto</param>
        /// <returns>Devuelve objeto de dominio el cargo de la persona de contacto guardado</returns> 
        [OperationContract]
        Task<TeamFunction<Guid>> Add(TeamFunction<Guid> element);
        /// <summary>
        /// Metodo para borrar el cargo de la persona de contacto
        /// </summary>
        /// <param name="element">Objeto de dominio del cargo de la persona de contacto</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(TeamFunction<Guid> element);
        /// <summary>
        /// Metodo para actualizar el cargo de la persona de contacto
        /// </summary>
        /// <param name="element">Objeto de dominio del cargo de la persona de contacto</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(TeamFunction<Guid> element);
        /// <summary>
        /// Retorna el cargo de la persona de contacto por id
        /// </summary>
        /// <param name="identifer">identificador de el cargo de la persona de contacto</param>
        /// <returns>retorna el cargo de la persona de contacto</returns> 
        [OperationContract]
        Task<TeamFunction<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de los cargos de la persona de contacto
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de cargo de la persona de contacto</returns> 
        [OperationContract]
        Task<IEnumerable<TeamFunction<Guid>>> GetList(int page, int size);
    }
}
