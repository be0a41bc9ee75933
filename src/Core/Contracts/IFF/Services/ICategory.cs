/*
 * WCF service contract for Category<Guid> records with task-based add, update, delete, Guid lookup
 * and a paged list; it is IDisposable.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    [ServiceContract]
    public interface ICategory:IDisposable
    {
        [OperationContract]
        Task<Category<Guid>> Add(Category<Guid> element);

        [OperationContract]
        Task Delete(Category<Guid> element);

        [OperationContract]
        Task Update(Category<Guid> element);

        /// <summary>
        /// The argument name identifer is part of the WCF message, so renaming it breaks existing
        /// callers.
        /// </summary>
        [OperationContract]
        Task<Category<Guid>> Get(Guid identifer);

        [OperationContract]
        Task<IEnumerable<Category<Guid>>> GetList(int page, int size);
    }
}
