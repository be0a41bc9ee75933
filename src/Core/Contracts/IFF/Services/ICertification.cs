/*
 * WCF service contract for Certification<Guid> records: add, update and delete take the whole
 * element, Get takes its Guid, and GetList pages by page and size.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    [ServiceContract]
    public interface ICertification:IDisposable
    {
        /// <summary>
        /// Add is the only write operation that hands an element back to the caller.
        /// </summary>
        [OperationContract]
        Task<Certification<Guid>> Add(Certification<Guid> element);

        [OperationContract]
        Task Delete(Certification<Guid> element);

        [OperationContract]
        Task Update(Certification<Guid> element);

        [OperationContract]
        Task<Certification<Guid>> Get(Guid identifer);

        [OperationContract]
        Task<IEnumerable<Certification<Guid>>> GetList(int page, int size);
    }
}
