/*
 * Sends purchase order status reads and writes to a remote WCF service, with one short-lived
 * channel factory per call. Each public method asks GetFactory for a new factory, creates a
 * channel, makes one service call and closes the factory. GetFactory builds a BasicHttpBinding
 * aimed at EndPointService when the proxy was constructed with isNetCore true. Otherwise it names
 * a client endpoint from the configuration file. No factory is kept between calls. EndPointService
 * is not set by the constructor, so callers must assign it before the first call when isNetCore is
 * true.
 */
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Services.Proxies
{
    public class PurchaseOrderStatusProxy
    {
        /// <summary>
        /// maxReceivedMessageSize defaults to 1000000 bytes, well above the 65536 BasicHttpBinding
        /// default. It only reaches the binding on the isNetCore path, because the configured
        /// endpoint takes its limits from the config file.
        /// </summary>
        public PurchaseOrderStatusProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<PurchaseOrderStatus<Guid>> Get(Guid id)
        {
            ChannelFactory<IPurchaseOrderStatus> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // Close runs only when the call succeeds; if the call throws, the factory is
                // aborted and the error comes back wrapped in the generic message.
                var result = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                // Errors from building the factory and errors from the remote call itself both
                // arrive under this one message, with the cause in InnerException. A GetFactory
                // failure is wrapped twice, since GetFactory already wraps it.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // The null check covers a GetFactory that threw before channelFactory was
                // assigned.
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<PurchaseOrderStatus<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IPurchaseOrderStatus> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().GetList(page, size);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task<PurchaseOrderStatus<Guid>> Add(PurchaseOrderStatus<Guid> contract)
        {
            ChannelFactory<IPurchaseOrderStatus> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task Update(PurchaseOrderStatus<Guid> contract)
        {
            try
            {
                // Here the using block stands in for the finally and Abort pattern of the methods
                // above, and any exception then reaches the catch below.
                using (var channelFactory = GetFactory())
                {
                    await channelFactory.CreateChannel().Update(contract);
                    channelFactory.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
        }
        public async Task Delete(PurchaseOrderStatus<Guid> contract)
        {
            try
            {
                using (var channelFactory = GetFactory())
                {
                    await channelFactory.CreateChannel().Delete(contract);
                    channelFactory.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
        }
        private ChannelFactory<IPurchaseOrderStatus> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding();
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IPurchaseOrderStatus>(binding, new EndpointAddress(EndPointService));
                }
                // The string overload takes the name of a client endpoint in the configuration
                // file, not an address.
                return new ChannelFactory<IPurchaseOrderStatus>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        private bool IsNetCore { get; set; }
        public string EndPointService { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// If the appSettings key is missing, the indexer returns null, so ToString throws and
        /// GetFactory wraps that error.
        /// </summary>
        private string GetNameEndPoint => System.Configuration.ConfigurationManager.AppSettings["AppServer:PurchaseOrderStatusProxy"].ToString();
    }
}
