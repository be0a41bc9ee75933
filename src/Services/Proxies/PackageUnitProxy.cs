/*
 * Gives async access to the IPackageUnit service contract: fetch by id, paged listing, add, update
 * and delete. Every method creates a new channel factory and opens a channel for one awaited call.
 * It closes the factory when the call succeeds and aborts it in a finally block either way.
 * GetFactory decides per call between an unsecured BasicHttpBinding at EndPointService (when
 * IsNetCore is set) and a named client endpoint taken from app settings. Errors, except from
 * Delete, are rethrown as a generic Exception wrapping the original.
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
    public class PackageUnitProxy
    {
        /// <summary>
        /// Fixed at construction through the private setter, and consulted whenever GetFactory
        /// runs.
        /// </summary>
        private bool IsNetCore { get; set; }
        /// <summary>
        /// Address used only on the IsNetCore path. It is read each time a factory is created, so
        /// it must hold a valid address before any call.
        /// </summary>
        public string EndPointService { get; set; }
        /// <summary>
        /// Byte limit on received messages for the IsNetCore binding, with a default of 1000000.
        /// Ignored when the named configuration is used.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// Looked up per call. A missing key turns into a null, whose ToString throws; GetFactory
        /// then wraps that exception.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:PackageUnitProxy"].ToString();   

        public PackageUnitProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<PackageUnit<Guid>> Get(Guid id)
        {
            // Kept outside the try and null until GetFactory succeeds, which is why the finally
            // uses a null-conditional Abort.
            ChannelFactory<IPackageUnit> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Get(id);
                // Skipped when the call throws; the finally block then aborts that factory.
                channelFactory.Close();
                return result;
            }
            catch(Exception ex)
            {
                // Wraps all exceptions, including service faults, in one message. A failure in
                // GetFactory is wrapped a second time here.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<PackageUnit<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IPackageUnit> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // Paging arguments pass straight through without checks.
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
        public async Task<PackageUnit<Guid>> Add(PackageUnit<Guid> contract)
        {
            ChannelFactory<IPackageUnit> channelFactory = null;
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
        public async Task Update(PackageUnit<Guid> contract)
        {
            ChannelFactory<IPackageUnit> channelFactory = null;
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
        /// No catch here, so remote errors are not wrapped. If GetFactory throws, the try is never
        /// entered and no Abort is attempted.
        /// </summary>
        public async Task Delete(PackageUnit<Guid> contract)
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
        /// Builds a fresh factory every time rather than reusing one. On failure it rethrows with
        /// the configuration message and the cause inside.
        /// </summary>
        private ChannelFactory<IPackageUnit> GetFactory() 
        {
            try
            {
                if (IsNetCore) 
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None) { MaxReceivedMessageSize = MaxReceivedMessageSize };
                    return new ChannelFactory<IPackageUnit>(binding, new EndpointAddress(EndPointService));
                }

                return new ChannelFactory<IPackageUnit>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }
  

    }

}
