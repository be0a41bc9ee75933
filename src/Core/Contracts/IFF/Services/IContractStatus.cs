/*
 * WCF service contract for ContractStatus<Guid> records offering add, update and delete of whole
 * elements, lookup by Guid and a paged list, each returning a Task.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    [ServiceContract]
    public interface IContractStatus:IDisposable
    {
        [OperationContract]
        Task<ContractStatus<Guid>> Add(ContractStatus<Guid> element);

        [OperationContract]
        Task Delete(ContractStatus<Guid> element);

        [OperationContract]
        Task Update(ContractStatus<Guid> element);

        /// <summary>
        /// WCF exposes Get as an operation returning ContractStatus&lt;Guid&gt;, not a Task; the
        /// Task is only the asynchronous form on each side.
        /// </summary>
        [OperationContract]
        Task<ContractStatus<Guid>> Get(Guid identifer);

        [OperationContract]
        Task<IEnumerable<ContractStatus<Guid>>> GetList(int page, int size);
    }
}
