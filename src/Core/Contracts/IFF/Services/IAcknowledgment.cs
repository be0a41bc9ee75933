/*
 * WCF service contract for Acknowledgment<Guid> records with task-based add, update, delete,
 * lookup by Guid and a paged list; it extends IDisposable.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    /// <summary>
    /// With no Name set, the contract is named after the interface, so renaming the interface
    /// changes what clients bind to.
    /// </summary>
    [ServiceContract]
    public interface IAcknowledgment:IDisposable
    {
        [OperationContract]
        Task<Acknowledgment<Guid>> Add(Acknowledgment<Guid> element);

        [OperationContract]
        Task Delete(Acknowledgment<Guid> element);

        [OperationContract]
        Task Update(Acknowledgment<Guid> element);

        [OperationContract]
        Task<Acknowledgment<Guid>> Get(Guid identifer);

        [OperationContract]
        Task<IEnumerable<Acknowledgment<Guid>>> GetList(int page, int size);
    }
}
