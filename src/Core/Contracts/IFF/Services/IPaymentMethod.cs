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
    public interface IPaymentMethod : IDisposable
    {
        /// <summary>
        /// Metodo para guardar la forma de pago
        /// </summary>
        /// <param name="element">Objeto de dominio de forma de pago</param>
        /// <returns>Devuelve objeto de dominio de forma de pago guardado</returns> 
        [OperationContract]
        Task<PaymentMethod<Guid>> Add(PaymentMethod<Guid> element);
        /// <summary>
        /// Metodo para borrar la forma de pago
        /// </summary>
        /// <param name="element">Objeto de dominio de la forma de pago</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(PaymentMethod<Guid> element);
        /// <summary>
        /// Metodo para actualizar la forma de pago
        /// </summary>
        /// <param name="element">Objeto de dominio de la forma de pago</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(PaymentMethod<Guid> element);
        /// <summary>
        /// Retorna la forma de pago por id
        /// </summary>
        /// <param name="identifer">identificador de la forma de pago</param>
        /// <returns>retorna la forma de pago</returns> 
        [OperationContract]
        Task<PaymentMethod<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de la forma de pago
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de forma de pago</returns> 
        [OperationContract]
        Task<IEnumerable<PaymentMethod<Guid>>> GetList(int page, int size);
    }
}
