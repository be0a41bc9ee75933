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
    public interface IDeliveryAgreement : IDisposable
    {
        /// <summary>
        /// Metodo para guardar la DeliveryAgreement
        /// </summary>
        /// <param name="element">Objeto de dominio del DeliveryAgreement</param>
        /// <returns>Devuelve objeto de dominio DeliveryAgreement guardado</returns> 
        [OperationContract]
        Task<DeliveryAgreement<Guid>> Add(DeliveryAgreement<Guid> element);
        /// <summary>
        /// Metodo para borrar la deliveryAgreement
        /// </summary>
        /// <param name="element">Objeto de dominio del deliveryAgreement</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(DeliveryAgreement<Guid> element);
        /// <summary>
        /// Metodo para actualizar la deliveryAgreement
        /// </summary>
        /// <param name="element">Objeto de dominio de la deliveryAgreement</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(DeliveryAgreement<Guid> element);
        /// <summary>
        /// Retorna la deliveryAgreement por id
        /// </summary>
        /// <param name="identifer">identificador de la deliveryAgreement</param>
        /// <returns>retorna la deliveryAgreement</returns> 
        [OperationContract]
        Task<DeliveryAgreement<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de la deliveryAgreement
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de deliveryAgreement</returns> 
        [OperationContract]
        Task<IEnumerable<DeliveryAgreement<Guid>>> GetList(int page, int size);
    }
}
