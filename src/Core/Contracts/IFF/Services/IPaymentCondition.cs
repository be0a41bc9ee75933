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
    public interface IPaymentCondition : IDisposable
    {
        /// <summary>
        /// Metodo para guardar la condición de pago
        /// </summary>
        /// <param name="element">Objeto de dominio de condición de pago</param>
        /// <returns>Devuelve objeto de dominio de condición de pago guardado</returns> 
        [OperationContract]
        Task<PaymentCondition<Guid>> Add(PaymentCondition<Guid> element);
        /// <summary>
        /// Metodo para borrar la condición de pago
        /// </summary>
        /// <param name="element">Objeto de dominio de la condición de pago</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(PaymentCondition<Guid> element);
        /// <summary>
        /// Metodo para actualizar la condición de pago
        /// </summary>
        /// <param name="element">Objeto de dominio de la condición de pago</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(PaymentCondition<Guid> element);
        /// <summary>
        /// Retorna la condición de pago por id
        /// </summary>
        /// <param name="identifer">identificador de la condición de pago</param>
        /// <returns>retorna la condición de pago</returns> 
        [OperationContract]
        Task<PaymentCondition<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de la condición de pago
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de condición de pago</returns> 
        [OperationContract]
        Task<IEnumerable<PaymentCondition<Guid>>> GetList(int page, int size);
    }
}
