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
	public interface ISalesExperience : IDisposable
	{
		/// <summary>
		/// Metodo para guardar la experiencia de venta
		/// </summary>
		/// <param name="element">Objeto de dominio de experiencia de venta</param>
		/// <returns>Devuelve objeto de dominio experiencia de venta guardado</returns> 
		[OperationContract]
		Task<SalesExperience<Guid>> Add(SalesExperience<Guid> element);
		/// <summary>
		/// Metodo para borrar la experiencia de venta
		/// </summary>
		/// <param name="element">Objeto de dominio de la experiencia de venta</param>
		/// <returns>no aplica</returns> 
		[OperationContract]
		Task Delete(SalesExperience<Guid> element);
		/// <summary>
		/// Metodo para actualizar la experiencia de venta
		/// </summary>
		/// <param name="element">Objeto de dominio de la experiencia de venta</param>
		/// <returns>no aplica</returns> 
		[OperationContract]
		Task Update(SalesExperience<Guid> element);
		/// <summary>
		/// Retorna la experiencia de venta por id
		/// </summary>
		/// <param name="identifer">identificador de la experiencia de venta</param>
		/// <returns>retorna la experiencia de venta</returns> 
		[OperationContract]
		Task<SalesExperience<Guid>> Get(Guid identifer);
		/// <summary>
		/// Retorna listado la experiencia de venta
		/// </summary>
		/// <param name="page">pagina a retornar</param>
		/// <param name="size">tamaño de la pagina</param>
		/// <returns>retorna la lista del experiencia de venta</returns> 
		[OperationContract]
		Task<IEnumerable<SalesExperience<Guid>>> GetList(int page, int size);
	}
}
