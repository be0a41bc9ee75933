/*
 * Sends purchase order type lookups and changes to a WCF service, creating a fresh channel factory
 * through GetFactory for each call. Get, GetList, Add and Update share one shape: the factory is
 * assigned inside try, closed after a successful call, aborted in finally, and any error is
 * rethrown as a generic Exception. Delete differs, because it has no catch. The endpoint comes
 * from EndPointService plus an in-code BasicHttpBinding when isNetCore is set, or from a named
 * client endpoint in configuration otherwise.
 */
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Services.Proxies
{
    public class PurchaseOrderTypeProxy
    {
        public PurchaseOrderTypeProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<PurchaseOrderType<Guid>> Get(Guid id)
        {
            ChannelFactory<IPurchaseOrderType> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                // Abort also runs after a successful Close, so the factory is always released
                // before the method returns.
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<PurchaseOrderType<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IPurchaseOrderType> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // The list returned by the service is passed through untouched; nothing here
                // checks it for null or empty.
                var result = await channelFactory.CreateChannel().GetList(page, size);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task<PurchaseOrderType<Guid>> Add(PurchaseOrderType<Guid> contract)
        {
            ChannelFactory<IPurchaseOrderType> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task Update(PurchaseOrderType<Guid> contract)
        {
            ChannelFactory<IPurchaseOrderType> channelFactory = null;
            try
            {
                // No using block here; the finally block aborts the factory of a failed Update.
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().Update(contract);
                channelFactory.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }
        public async Task Delete(PurchaseOrderType<Guid> contract)
        {
            // GetFactory is called before the try, so a factory error escapes wrapped once, and
            // there is no factory to abort. Because there is no catch, a failed Delete reaches the
            // caller as the service's own exception rather than the generic wrapper.
            var channelFactory = GetFactory();
            try
            {
                await channelFactory.CreateChannel().Delete(contract);
                channelFactory.Close();
            }
            finally
            {
                // No null check is needed here, since the factory was assigned before the try
                // began.
                channelFactory.Abort();
            }
        }
        private ChannelFactory<IPurchaseOrderType> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding();
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    // Only MaxReceivedMessageSize is adjusted; every other binding setting, such
                    // as timeouts and security, keeps the BasicHttpBinding defaults.
                    return new ChannelFactory<IPurchaseOrderType>(binding, new EndpointAddress(EndPointService));
                }
                return new ChannelFactory<IPurchaseOrderType>(GetNameEndPoint);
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
        /// The appSettings key holds the endpoint configuration name, and ChannelFactory looks that
        /// name up in the client section of the configuration.
        /// </summary>
        private string GetNameEndPoint => System.Configuration.ConfigurationManager.AppSettings["AppServer:PurchaseOrderTypeProxy"].ToString();
    }
}
