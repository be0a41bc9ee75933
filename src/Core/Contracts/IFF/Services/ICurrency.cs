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
    public interface ICurrency : IDisposable
    {
        /// <summary>
        /// Metodo para guardar la divisa
        /// </summary>
        /// <param name="element">Objeto de dominio de la divisa</param>
        /// <returns>Devuelve objeto de dominio divisa guardado</returns> 
        [OperationContract]
        Task<Currency<Guid>> Add(Currency<Guid> element);
        /// <summary>
        /// Metodo para borrar la divisa
        /// </summary>
        /// <param name="element">Objeto de dominio de la divisa</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(Currency<Guid> element);
        /// <summary>
        /// Metodo para actualizar la divisa
        /// </summary>
        /// <param name="element">Objeto de dominio de la divisa</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(Currency<Guid> element);
        /// <summary>
        /// Retorna la divisa por id
        /// </summary>
        /// <param name="identifer">identificador de la divisa</param>
        /// <returns>retorna la divisa</returns> 
        [OperationContract]
        Task<Currency<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de la divisa
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de divisa</returns> 
        [OperationContract]
        Task<IEnumerable<Currency<Guid>>> GetList(int page, int size);
    }
}
