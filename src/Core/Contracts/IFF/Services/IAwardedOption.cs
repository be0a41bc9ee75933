/*
 * WCF service contract for AwardedOption<Guid> records: task-based add, update, delete, lookup by
 * Guid and a list paged by page and size, on an IDisposable interface.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    [ServiceContract]
    public interface IAwardedOption:IDisposable
    {
        [OperationContract]
        Task<AwardedOption<Guid>> Add(AwardedOption<Guid> element);

        [OperationContract]
        Task Delete(AwardedOption<Guid> element);

        [OperationContract]
        Task Update(AwardedOption<Guid> element);

        [OperationContract]
        Task<AwardedOption<Guid>> Get(Guid identifer);

        /// <summary>
        /// GetList returns a bare IEnumerable, with no DataResult wrapper like the one used by the
        /// filtered lists elsewhere.
        /// </summary>
        [OperationContract]
        Task<IEnumerable<AwardedOption<Guid>>> GetList(int page, int size);
    }
}
