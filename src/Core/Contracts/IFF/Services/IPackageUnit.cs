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
    public interface IPackageUnit : IDisposable
    {
        /// <summary>
        /// Metodo para guardar la unidad de empaque
        /// </summary>
        /// <param name="element">Objeto de dominio de unidad de empaque</param>
        /// <returns>Devuelve objeto de dominio de unidad de empaque guardado</returns> 
        [OperationContract]
        Task<PackageUnit<Guid>> Add(PackageUnit<Guid> element);
        /// <summary>
        /// Metodo para borrar la unidad de empaque
        /// </summary>
        /// <param name="element">Objeto de dominio de la unidad de empaque</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(PackageUnit<Guid> element);
        /// <summary>
        /// Metodo para actualizar la unidad de empaque
        /// </summary>
        /// <param name="element">Objeto de dominio de la unidad de empaque</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(PackageUnit<Guid> element);
        /// <summary>
        /// Retorna la unidad de empaque por id
        /// </summary>
        /// <param name="identifer">identificador de la unidad de empaque</param>
        /// <returns>retorna la unidad de empaque</returns> 
        [OperationContract]
        Task<PackageUnit<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de la unidad de empaque
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de unidad de empaque</returns> 
        [OperationContract]
        Task<IEnumerable<PackageUnit<Guid>>> GetList(int page, int size);
    }
}
