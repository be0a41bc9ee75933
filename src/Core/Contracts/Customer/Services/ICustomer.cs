/*
 * WCF service contract for Customer<Guid> records with task-based add, update, delete, lookup by
 * Guid and a paged list, and no filtered or DataResult operations.
 */
namespace Galsavel.Milefen.Core.Contracts.Customer.Services
{
	using Galsavel.Milefen.Core.Domain.Customer;
	using System;
	using System.Collections.Generic;
	using System.ServiceModel;
	using System.Threading.Tasks;

	[ServiceContract]
	public interface ICustomer : System.IDisposable
	{
		[OperationContract]
		Task<Customer<Guid>> Add(Customer<Guid> element);

		[OperationContract]
		Task Delete(Customer<Guid> element);

		[OperationContract]
		Task Update(Customer<Guid> element);

		[OperationContract]
		Task<Customer<Guid>> Get(Guid identifer);

		[OperationContract]
		Task<IEnumerable<Customer<Guid>>> GetList(int page, int size);
	}
}
