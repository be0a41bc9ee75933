/*
 * Exposes the IManufacturer service contract as async get, paged list, add, update and delete
 * methods. Each method makes a new channel factory, awaits a single call on a fresh channel,
 * closes the factory on success and always aborts it afterwards. GetFactory chooses the binding
 * per call: IsNetCore selects an unsecured BasicHttpBinding pointed at EndPointService, and
 * otherwise the endpoint configuration name stored under an app-settings key is used. Apart from
 * Delete, failures surface as a generic Exception carrying the cause as InnerException.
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
    public class ManufacturerProxy
    {
        /// <summary>
        /// Has only a private setter and is fixed by the constructor, so it picks the transport for
        /// every call on this instance.
        /// </summary>
        private bool IsNetCore { get; set; }
        /// <summary>
        /// Needed only when IsNetCore is true. It is read as each factory is built, so set it
        /// before calling.
        /// </summary>
        public string EndPointService { get; set; }
        /// <summary>
        /// Maximum reply size in bytes on the IsNetCore path, 1000000 unless the constructor is
        /// given another value.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// Evaluated on every factory build. If the key is absent, AppSettings yields null and
        /// ToString throws inside GetFactory's try.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:ManufacturerProxy"].ToString();   

        public ManufacturerProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<Manufacturer<Guid>> Get(Guid id)
        {
            // Starts as null so that the finally block can skip Abort when factory creation itself
            // failed.
            ChannelFactory<IManufacturer> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Get(id);
                // Reached only on success; the finally block aborts a faulted call's factory.
                channelFactory.Close();
                return result;
            }
            catch(Exception ex)
            {
                // Every exception is wrapped the same way, whatever its cause. An error from
                // GetFactory ends up nested two levels deep.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<Manufacturer<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IManufacturer> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // No validation of page or size happens here; the values go to the service as
                // given.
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
        public async Task<Manufacturer<Guid>> Add(Manufacturer<Guid> contract)
        {
            ChannelFactory<IManufacturer> channelFactory = null;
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
        public async Task Update(Manufacturer<Guid> contract)
        {
            ChannelFactory<IManufacturer> channelFactory = null;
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
        /// Has no catch, unlike the other methods, so remote errors reach the caller unwrapped.
        /// Creating the factory before the try means a GetFactory failure skips the finally.
        /// </summary>
        public async Task Delete(Manufacturer<Guid> contract)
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
        /// Creates a new factory per call from either an explicit binding and address or a named
        /// client endpoint section. Any failure is wrapped with the configuration message.
        /// </summary>
        private ChannelFactory<IManufacturer> GetFactory() 
        {
            try
            {
                if (IsNetCore) 
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None) { MaxReceivedMessageSize = MaxReceivedMessageSize };
                    return new ChannelFactory<IManufacturer>(binding, new EndpointAddress(EndPointService));
                }

                return new ChannelFactory<IManufacturer>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }
  

    }

}
