/*
 * Wraps the operations of the ILogisticCompany service contract (get one, paged list, add, update,
 * delete) in async methods. Each method builds a new WCF channel factory, opens a channel, awaits
 * one remote call and then tears the factory down. GetFactory picks the transport on every call.
 * With IsNetCore set, it builds an unsecured BasicHttpBinding aimed at EndPointService; otherwise
 * it uses the client endpoint whose configuration name is held in app settings. No factory or
 * channel is kept between calls, so an instance holds only settings.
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
    public class LogisticCompanyProxy
    {
        /// <summary>
        /// Set only by the constructor and read on every GetFactory call, so an instance keeps one
        /// transport for its whole life.
        /// </summary>
        private bool IsNetCore { get; set; }
        /// <summary>
        /// Read only on the IsNetCore path, each time a factory is built. It must be set before the
        /// first call, and changing it later redirects the calls that follow.
        /// </summary>
        public string EndPointService { get; set; }
        /// <summary>
        /// Reply size limit in bytes for the IsNetCore binding, 1000000 by default. The
        /// named-configuration path ignores it.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// Read again on each use. A missing key makes AppSettings return null, so ToString throws
        /// and GetFactory wraps that as a configuration error.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:LogisticCompanyProxy"].ToString();   

        public LogisticCompanyProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<LogisticCompany<Guid>> Get(Guid id)
        {
            // Declared before the try so the finally block can reach it. It stays null if
            // GetFactory throws, which the null-conditional Abort allows for.
            ChannelFactory<ILogisticCompany> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Get(id);
                // Close runs only after a successful call; if the call throws, the finally block
                // aborts the factory.
                channelFactory.Close();
                return result;
            }
            catch(Exception ex)
            {
                // Remote faults and timeouts get the same configuration message as real setup
                // errors, so the cause is in InnerException. A GetFactory failure arrives wrapped
                // twice.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                // Runs on both paths: after a successful Close it follows the closed factory, and
                // after a failure it tears down the factory that was never closed.
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<LogisticCompany<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ILogisticCompany> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // Page and size are passed on unchecked, so any limits on them are whatever the
                // service applies.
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
        public async Task<LogisticCompany<Guid>> Add(LogisticCompany<Guid> contract)
        {
            ChannelFactory<ILogisticCompany> channelFactory = null;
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
        public async Task Update(LogisticCompany<Guid> contract)
        {
            ChannelFactory<ILogisticCompany> channelFactory = null;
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
        /// Delete has no catch. A GetFactory failure leaves with only GetFactory's wrapper, and
        /// remote errors propagate unwrapped. The factory is created before the try, so the finally
        /// runs only once one exists.
        /// </summary>
        public async Task Delete(LogisticCompany<Guid> contract)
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
        /// Returns a new factory on every call and never caches one. The IsNetCore branch needs
        /// EndPointService; the other branch needs a client endpoint section named by
        /// GetNameEndPoint in the application configuration.
        /// </summary>
        private ChannelFactory<ILogisticCompany> GetFactory() 
        {
            try
            {
                if (IsNetCore) 
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None) { MaxReceivedMessageSize = MaxReceivedMessageSize };
                    return new ChannelFactory<ILogisticCompany>(binding, new EndpointAddress(EndPointService));
                }

                return new ChannelFactory<ILogisticCompany>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }
  

    }

}
