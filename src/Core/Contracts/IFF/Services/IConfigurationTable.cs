/*
 * WCF service contract exposing one read operation for ConfigurationTable<Guid>, paged by page and
 * size, filtered by two Guids and a string, and returning a DataResult.
 */
namespace Galsavel.Milefen.Core.Contracts.IFF.Services
{
    using Galsavel.Milefen.Core.Domain.IFF;
    using System;

    using System.Threading.Tasks;
    using System.ServiceModel;
    using Galsavel.Standard.Data;
    [ServiceContract]
    public interface IConfigurationTable:IDisposable
    {
        [OperationContract]
        Task<DataResult<ConfigurationTable<Guid>>> GetListParent2(int page, int size, Guid identifer,Guid identifer3,string identifer2);
    }
}
