/*
 * Fetches dashboard chart data from a remote WCF service through one async method. GetGraphic
 * builds a new ChannelFactory through GetFactory, sends the GraficaDashboardAdmin value, closes
 * the factory on success and aborts it in finally. The endpoint is either a binding built in code
 * from EndPointService and MaxReceivedMessageSize, when isNetCore was passed to the constructor,
 * or an endpoint name read from app settings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.Dashboard.Services;
using Galsavel.Milefen.Core.Data;
using Galsavel.Milefen.Core.Domain.Dashboard;

namespace Galsavel.Milefen.Services.Proxies
{
    public class DashboardProxy
    {

        public DashboardProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// grafica is forwarded unchanged, and the sequence the service returns is passed back as
        /// is.
        /// </summary>
        public async Task<IEnumerable<Dashboard<Guid>>> GetGraphic(GraficaDashboardAdmin grafica)
        {
            ChannelFactory<IDashboard> dashboard = null;
            try
            {
                dashboard = GetFactory();
                var request = await dashboard.CreateChannel().GetGraphic(grafica);
                dashboard.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                // If GetGraphic fails, the factory is aborted and the error is wrapped with the
                // cause kept inside.
                throw new Exception("The configuration of en point has problem ", exception);
            }
            finally
            {
                // Abort runs after a successful Close too; the null check is for a throw inside
                // GetFactory.
                dashboard?.Abort();
            }
        }

        public int MaxReceivedMessageSize { get; set; }

        private bool IsNetCore { get; set; }

        /// <summary>
        /// Read only on the isNetCore path, and read each time a factory is built.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// A missing key gives null, and ToString then throws inside the try in GetFactory.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:DashboardProxy"].ToString();

        /// <summary>
        /// Both branches return a new, unopened factory; errors from either are wrapped once here
        /// and again in GetGraphic.
        /// </summary>
        private ChannelFactory<IDashboard> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None)
                    {
                       MaxReceivedMessageSize = MaxReceivedMessageSize
                    };
                    var endpointAddress = new EndpointAddress(EndPointService);
                    return new ChannelFactory<IDashboard>(binding, endpointAddress);
                }
                else
                {
                    return new ChannelFactory<IDashboard>(GetNameEndPoint);
                }
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem ", exception);
            }
        }
    }
}
