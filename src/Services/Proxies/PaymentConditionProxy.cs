/*
 * Calls the IPaymentCondition service contract through async get, paged list, add, update and
 * delete methods. Each one creates a new channel factory, awaits one operation on a new channel,
 * closes the factory if the call succeeds, and aborts it in finally on every path. GetFactory
 * selects the transport each time. IsNetCore gives an unsecured BasicHttpBinding to
 * EndPointService; otherwise it uses the named client endpoint given by an app-settings key. All
 * methods except Delete report failures as a plain Exception with the real error in
 * InnerException.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;
using ConfigurationManager = System.Configuration.ConfigurationManager;

namespace Galsavel.Milefen.Services.Proxies
{
    public class PaymentConditionProxy
    {
        /// <summary>
        /// Assigned only by the constructor, so it cannot change after creation and governs every
        /// GetFactory call.
        /// </summary>
        private bool IsNetCore { get; set; }
        /// <summary>
        /// Read only when IsNetCore is true, at each factory creation. Leaving it unset breaks that
        /// path when the endpoint address is built.
        /// </summary>
        public string EndPointService { get; set; }
        /// <summary>
        /// Reply size cap in bytes for the IsNetCore binding; the constructor defaults it to
        /// 1000000.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// Re-read for each call. An absent key makes the indexer return null, and ToString on it
        /// throws inside GetFactory.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:PaymentConditionProxy"].ToString();   

        public PaymentConditionProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<PaymentCondition<Guid>> Get(Guid id)
        {
            // Null until GetFactory returns, so the finally block can tell whether there is
            // anything to abort.
            ChannelFactory<IPaymentCondition> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Get(id);
                // Runs only on success; the finally block aborts a faulted call's factory.
                channelFactory.Close();
                return result;
            }
            catch(Exception ex)
            {
                // Service faults and setup errors alike get this message. A GetFactory error is
                // nested once by GetFactory and again here.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<PaymentCondition<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IPaymentCondition> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // Page and size are forwarded as received, without checks.
                var result = await channelFactory.CreateChannel().GetList(page, size);
                channelFactory.Close();
                return result;
            }
            catch(Exception ex) 
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }
        public async Task<PaymentCondition<Guid>> Add(PaymentCondition<Guid> contract)
        {
            ChannelFactory<IPaymentCondition> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex) {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }
        public async Task Update(PaymentCondition<Guid> contract)
        {
            ChannelFactory<IPaymentCondition> channelFactory = null;
            try 
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().Update(contract);
                channelFactory.Close();
            }
            catch (Exception ex) {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }
        /// <summary>
        /// Without a catch, Delete passes remote errors through unwrapped. A factory creation
        /// failure happens before the try, so the finally block does not run for it.
        /// </summary>
        public async Task Delete(PaymentCondition<Guid> contract)
        { 
                var channelFactory = GetFactory();
                try
                {
                    await channelFactory.CreateChannel().Delete(contract);
                    channelFactory.Close();
                }
                finally
                {
                    channelFactory.Abort();
                }
         }

        /// <summary>
        /// Produces a new factory per call from either an explicit binding or a configuration name,
        /// and wraps any error raised while doing so.
        /// </summary>
        private ChannelFactory<IPaymentCondition> GetFactory() 
        {
            try
            {
                if (IsNetCore) 
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None) { MaxReceivedMessageSize = MaxReceivedMessageSize };
                    return new ChannelFactory<IPaymentCondition>(binding, new EndpointAddress(EndPointService));
                }

                return new ChannelFactory<IPaymentCondition>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }
  

    }

}
