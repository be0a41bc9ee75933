/*
 * WCF service contract for ContractCustomer<Guid> records. It offers whole-element add, update and
 * delete, Guid lookup and a plain paged list. Three DataResult lists are filtered either by a Guid
 * or by two Guids and a string. Two bulk operations take XElement items or a Guid token with an
 * OverWrite flag.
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
	public interface IContractCustomer : IDisposable
	{
		[OperationContract]
		Task<ContractCustomer<Guid>> Add(ContractCustomer<Guid> element);

		[OperationContract]
		Task Delete(ContractCustomer<Guid> element);

		[OperationContract]
		Task Update(ContractCustomer<Guid> element);

		[OperationContract]
		Task<ContractCustomer<Guid>> Get(Guid identifer);

		[OperationContract]
		Task<IEnumerable<ContractCustomer<Guid>>> GetList(int page, int size);

		[OperationContract]
		Task<DataResult<ContractCustomer<Guid>>> GetListParent(int page, int size, Guid identifer);

		[OperationContract]
		Task<DataResult<ContractCustomer<Guid>>> GetListParentOption2(int page, int size, Guid identifer);

        [OperationContract]
        Task CargueArchivo(List<System.Xml.Linq.XElement> xmlElements);

        [OperationContract]
        Task InsertXLS(Guid Token, bool OverWrite);

        /// <summary>
        /// WCF matches these arguments by name, so identifer, identifer3 and identifer2 must keep
        /// their names for existing callers.
        /// </summary>
        [OperationContract]
        Task<DataResult<ContractCustomer<Guid>>> GetListParent2(int page, int size, Guid identifer,Guid identifer3,string identifer2);

    }
}
