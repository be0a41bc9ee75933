/*
 * WCF service contract for ContractCategory<Guid> records. It offers whole-element add, update and
 * delete, lookup by Guid and a plain paged list. Three DataResult lists are paged by page and size
 * and filtered by a Guid. Two bulk operations round it out: one sends XElement items, the other a
 * Guid token with an OverWrite flag.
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
	public interface IContractCategory : IDisposable
	{
		[OperationContract]
		Task<ContractCategory<Guid>> Add(ContractCategory<Guid> element);

		[OperationContract]
		Task Delete(ContractCategory<Guid> element);

		[OperationContract]
		Task Update(ContractCategory<Guid> element);

		[OperationContract]
		Task<ContractCategory<Guid>> Get(Guid identifer);

		[OperationContract]
		Task<IEnumerable<ContractCategory<Guid>>> GetList(int page, int size);

		[OperationContract]
		Task<DataResult<ContractCategory<Guid>>> GetListParent(int page, int size, Guid identifer);

		[OperationContract]
		Task<DataResult<ContractCategory<Guid>>> GetListParentOption2(int page, int size, Guid identifer);


        /// <summary>
        /// Each XElement in the list is serialized into the request message.
        /// </summary>
        [OperationContract]
        Task CargueArchivo(List<System.Xml.Linq.XElement> xmlElements);

        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);


        [OperationContract]
        Task<DataResult<ContractCategory<Guid>>> GetListPaginadoById(int page, int size, Guid Id);


    }
}
