/*
 * WCF service contract for City<Guid> records with task-based add, update, delete, Guid lookup and
 * a plain paged list. It also has GetListParent, which additionally filters by a Guid and returns
 * a DataResult.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using System.ServiceModel;
    using Galsavel.Standard.Data;
    [ServiceContract]
    public interface ICity:IDisposable
    {
        [OperationContract]
        Task<City<Guid>> Add(City<Guid> element);

        [OperationContract]
        Task Delete(City<Guid> element);

        [OperationContract]
        Task Update(City<Guid> element);

        [OperationContract]
        Task<City<Guid>> Get(Guid identifer);

        [OperationContract]
        Task<IEnumerable<City<Guid>>> GetList(int page, int size);

        /// <summary>
        /// Its argument is named identifier, and WCF carries that name as the message element name.
        /// </summary>
        [OperationContract]
        Task<DataResult<City<Guid>>> GetListParent(int page, int size, Guid identifier);
    }
}
