/*
 * Offers callers one paged query against the IConfigurationTable WCF service, on a fresh channel
 * factory that is torn down after the call. GetListParent builds the factory through GetFactory
 * and forwards its arguments to the service. It closes the factory on success and aborts it in
 * finally. Every failure comes back as a plain Exception whose InnerException holds the cause.
 */
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;
using Galsavel.Standard.Data;
using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Services.Proxy
{
    /// <summary>
    /// Representa el objeto proxy ConfigurationTable
    /// </summary>
    public class ConfigurationTableProxy
    {
        public ConfigurationTableProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// Buscar información completa en configuration table
        /// </summary>
        /// <param name="page">página actual.</param>
        /// <param name="size">tamaño de la página.</param>
        public async Task<DataResult<ConfigurationTable<Guid>>> GetListParent(int page, int size, Guid id,Guid id3, string id2)
        {
            ChannelFactory<IConfigurationTable> client = null;
            try
            {
                client = GetFactory();
                // The arguments are passed through unchanged and in this order (page, size, id,
                // id3, id2), to an operation named GetListParent2 rather than GetListParent.
                var response = await client.CreateChannel().GetListParent2(page, size, id, id3, id2);
                client.Close();
                return response;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                client?.Abort();
            }
        }

        /// <summary>
        /// Factory de IService.
        /// </summary>
        private ChannelFactory<IConfigurationTable> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // Unsecured basic HTTP, accepting replies up to MaxReceivedMessageSize bytes,
                    // which is 1000000 unless changed.
                    var httpBinding = new BasicHttpBinding(BasicHttpSecurityMode.None) { MaxReceivedMessageSize = MaxReceivedMessageSize };
                    var cfEndPoint = new EndpointAddress(EndPointService);

                    return new ChannelFactory<IConfigurationTable>(httpBinding, cfEndPoint);
                }
                // Config path: the endpoint name comes from the appSettings key below, and
                // MaxReceivedMessageSize has no effect because the config binding sets its own
                // limits.
                return new ChannelFactory<IConfigurationTable>(GetNameEndPoint);
            }
            catch (Exception ex)
            {

                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        private bool IsNetCore { get; set; }
        /// <summary>
        /// Public, so it can be changed after construction. A new value takes effect from the next
        /// GetFactory call, and only when IsNetCore is true.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }
        public string EndPointService { get; set; }
        /// <summary>
        /// A missing key makes ToString throw on null, which surfaces through GetFactory as the
        /// wrapped configuration error.
        /// </summary>
        private string GetNameEndPoint { get { return ConfigurationManager.AppSettings["AppServer:ConfigurationTableProxy"].ToString(); } }
    }
}
