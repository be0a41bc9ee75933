/*
 * WCF service contract for Country<Guid> records: task-based add, update and delete of whole
 * elements, lookup by Guid and a paged list; it is IDisposable.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Threading.Tasks;

    [ServiceContract]
    public interface ICountry : System.IDisposable
    {
        [OperationContract]
        Task<Country<Guid>> Add(Country<Guid> element);

        [OperationContract]
        Task Delete(Country<Guid> element);

        [OperationContract]
        Task Update(Country<Guid> element);

        [OperationContract]
        Task<Country<Guid>> Get(Guid identifer);

        /// <summary>
        /// This contract sets no range for page or size; any limits come from the implementation.
        /// </summary>
        [OperationContract]
        Task<IEnumerable<Country<Guid>>> GetList(int page, int size);
    }
}
