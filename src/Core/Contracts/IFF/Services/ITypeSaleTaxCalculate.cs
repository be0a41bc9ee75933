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
    public interface ITypeSaleTaxCalculate : IDisposable
    {
        /// <summary>
        /// Metodo para guardar como se calcula el tipo de impuesto por la venta
        /// </summary>
        /// <param name="element">Objeto de dominio como se calcula el tipo de impuesto por la venta</param>
        /// <returns>Devuelve objeto de dominio tipo como se calcula el tipo de impuesto por la venta guardado</returns> 
        [OperationContract]
        Task<TypeSaleTaxCalculate<Guid>> Add(TypeSaleTaxCalculate<Guid> element);
        /// <summary>
        /// Metodo para borrar  como se calcula el tipo de impuesto por la venta
        /// </summary>
        /// <param name="element">Objeto de dominio como se calcula el tipo de impuesto por la venta</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Delete(TypeSaleTaxCalculate<Guid> element);
        /// <summary>
        /// Metodo para actualizar como se calcula el tipo de impuesto por la venta
        /// </summary>
        /// <param name="element">Objeto de dominio como se calcula el tipo de impuesto por la venta</param>
        /// <returns>no aplica</returns> 
        [OperationContract]
        Task Update(TypeSaleTaxCalculate<Guid> element);
        /// <summary>
        /// Retorna como se calcula el tipo de impuesto por la venta por id
        /// </summary>
        /// <param name="identifer">identificador de como se calcula el tipo de impuesto por la venta</param>
        /// <returns>retorna el como se calcula el tipo de impuesto por la venta</returns> 
        [OperationContract]
        Task<TypeSaleTaxCalculate<Guid>> Get(Guid identifer);
        /// <summary>
        /// Retorna listado de como se calcula el tipo de impuesto por la venta
        /// </summary>
        /// <param name="page">pagina a retornar</param>
        /// <param name="size">tamaño de la pagina</param>
        /// <returns>retorna la lista de como se calcula el tipo de impuesto por la venta</returns> 
        [OperationContract]
        Task<IEnumerable<TypeSaleTaxCalculate<Guid>>> GetList(int page, int size);
    }
}
