/*
 * WCF service contract for ContractSupplierStatus<Guid> records: task-based add, update, delete,
 * lookup by Guid, and a list paged by page and size.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    [ServiceContract]
    public interface IContractSupplierStatus:IDisposable
    {
        /// <summary>
        /// Any operation added here needs its own [OperationContract], because WCF exposes no
        /// method without it.
        /// </summary>
        [OperationContract]
        Task<ContractSupplierStatus<Guid>> Add(ContractSupplierStatus<Guid> element);

        [OperationContract]
        Task Delete(ContractSupplierStatus<Guid> element);

        [OperationContract]
        Task Update(ContractSupplierStatus<Guid> element);

        [OperationContract]
        Task<ContractSupplierStatus<Guid>> Get(Guid identifer);

        [OperationContract]
        Task<IEnumerable<ContractSupplierStatus<Guid>>> GetList(int page, int size);
    }
}
