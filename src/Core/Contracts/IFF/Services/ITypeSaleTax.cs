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
    public interface ITypeSaleTax : IDisposable
    {
        /// <summary>
        /// Metodo para guardar el tipo de impuesto por la venta
        /// </summary>
        /// <param name="element">Objeto de dominio del tipo de impuesto por la venta</param>
        /// <returns>Devuelve objeto de dominio tipo de impuesto por la venta guardado</returns> 
        [OperationContract]
        Task<TypeSaleTax<Guid>> Add(TypeSaleTax<Guid> element);
        /// <summary>
        /// Metodo para borrar el tipo de impuesto por la venta
        /// </summary>
        /// <param name="element">Objeto de dominio de el tipo de impuesto por la venta</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(TypeSaleTax<Guid> element);
        /// <summary>
        /// Metodo para actualizar el tipo de impuesto por la venta
        /// </summary>
        /// <param name="element">Objeto de dominio del tipo de impuesto por la venta</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(TypeSaleTax<Guid> element);
        /// <summary>
        /// Retorna el tipo de impuesto por la venta por id
        /// </summary>
        /// <param name="identifer">identificador de el tipo de impuesto por la venta</param>
        /// <returns>retorna el tipo de impuesto por la venta</returns> 
        [OperationContract]
        Task<TypeSaleTax<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de el tipo de impuesto por la venta
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de el tipo de impuesto por la venta</returns> 
        [OperationContract]
        Task<IEnumerable<TypeSaleTax<Guid>>> GetList(int page, int size);
    }
}
