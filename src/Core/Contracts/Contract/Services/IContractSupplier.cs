/*
 * WCF service contract for ContractSupplier<Guid> records. It offers whole-element add, update and
 * delete, Guid lookup and a plain paged list. Four DataResult lists are filtered by a Guid or by
 * two Guids and a string. Bulk loading comes from XElement items or a Guid token.
 */
namespace Galsavel.Milefen.Core.Contracts.Contract.Services
{
	using Galsavel.Milefen.Core.Domain.Contract;
	using System;
	using System.Collections.Generic;
	using System.ServiceModel;
	using System.Threading.Tasks;
	using Galsavel.Standard.Data;

	[ServiceContract]
	public interface IContractSupplier : IDisposable
	{
		[OperationContract]
		Task<ContractSupplier<Guid>> Add(ContractSupplier<Guid> element);

		[OperationContract]
		Task Delete(ContractSupplier<Guid> element);

		[OperationContract]
		Task Update(ContractSupplier<Guid> element);

		[OperationContract]
		Task<ContractSupplier<Guid>> Get(Guid identifer);

		[OperationContract]
		Task<IEnumerable<ContractSupplier<Guid>>> GetList(int page, int size);

		[OperationContract]
		Task<DataResult<ContractSupplier<Guid>>> GetListParent(int page, int size, Guid identifer);

		[OperationContract]
		Task<DataResult<ContractSupplier<Guid>>> GetListParentOption2(int page, int size, Guid identifer);

		[OperationContract]
		Task<DataResult<ContractSupplier<Guid>>> GetListPaginadoById(int page, int size, Guid identifer);



		[OperationContract]
        Task CargueArchivo(List<System.Xml.Linq.XElement> xmlElements);

        /// <summary>
        /// InsertXLS carries only a Guid token and the OverWrite flag, and its outcome shows only
        /// as the Task completing or faulting.
        /// </summary>
        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);

        [OperationContract]
        Task<DataResult<ContractSupplier<Guid>>> GetListParent2(int page, int size, Guid identifer,Guid identifer3,string identifer2);
    }
}
