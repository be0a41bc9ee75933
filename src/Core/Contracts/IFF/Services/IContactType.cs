/*
 * WCF service contract for ContactType<Guid> records with task-based add, update, delete, lookup
 * by Guid and a paged list, on an IDisposable interface.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    [ServiceContract]
    public interface IContactType:IDisposable
    {
        [OperationContract]
        Task<ContactType<Guid>> Add(ContactType<Guid> element);

        [OperationContract]
        Task Delete(ContactType<Guid> element);

        [OperationContract]
        Task Update(ContactType<Guid> element);

        [OperationContract]
        Task<ContactType<Guid>> Get(Guid identifer);

        /// <summary>
        /// Operation names here are all distinct, as WCF requires within one contract unless an
        /// explicit Name is set.
        /// </summary>
        [OperationContract]
        Task<IEnumerable<ContactType<Guid>>> GetList(int page, int size);
    }
}
