/*
 * WCF service contract for ContractProduct<Guid> records: whole-element add, update and delete,
 * Guid lookup, a plain paged list, two DataResult lists and two bulk operations, all returning
 * Tasks.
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
	public interface IContractProduct : IDisposable
	{
		[OperationContract]
		Task<ContractProduct<Guid>> Add(ContractProduct<Guid> element);

		[OperationContract]
		Task Delete(ContractProduct<Guid> element);

		[OperationContract]
		Task Update(ContractProduct<Guid> element);

		[OperationContract]
		Task<ContractProduct<Guid>> Get(Guid identifer);

		[OperationContract]
		Task<IEnumerable<ContractProduct<Guid>>> GetList(int page, int size);

		[OperationContract]
		Task<DataResult<ContractProduct<Guid>>> GetListParent(int page, int size, Guid identifer);

        [OperationContract]
        Task<DataResult<ContractProduct<Guid>>> GetListParent2(int page, int size, Guid identifer, Guid identifer3, string identifer2);

        /// <summary>
        /// Unlike CargueArchivo in the sibling contracts, this one also takes page, size and a Guid
        /// alongside the XElement items, and it returns a DataResult instead of a bare Task.
        /// </summary>
        [OperationContract]
        Task<DataResult<ContractProduct<Guid>>> CargueArchivo(int page, int size, List<System.Xml.Linq.XElement> xmlElements, Guid identifier);

        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);
    }
}
