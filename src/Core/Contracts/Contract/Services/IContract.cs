/*
 * WCF service contract for Contract<Guid> records: whole-element add, update and delete, lookup by
 * Guid, a plain paged list, and two paged lists that return DataResult, one of them filtered by a
 * Guid.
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
	public interface IContract : System.IDisposable
	{
		[OperationContract]
		Task<Contract<Guid>> Add(Contract<Guid> element);

		[OperationContract]
		Task Delete(Contract<Guid> element);

		[OperationContract]
		Task Update(Contract<Guid> element);

		[OperationContract]
		Task<Contract<Guid>> Get(Guid identifer);

		[OperationContract]
		Task<IEnumerable<Contract<Guid>>> GetList(int page, int size);

		/// <summary>
		/// Its argument is named identifier, while Get uses identifer; WCF puts each name into the
		/// message, so renaming either one changes the wire contract.
		/// </summary>
		[OperationContract]
		Task<DataResult<Contract<Guid>>> GetListParent(int page, int size, Guid identifier);

		[OperationContract]
		Task<DataResult<Contract<Guid>>> GetListPaging(int page, int size);
	}
}
