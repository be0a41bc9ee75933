/*
 * Calls a remote IAdressPurpose service over WCF to get, list by page, add, update and delete
 * AdressPurpose<Guid> records. Each public method builds a fresh ChannelFactory through
 * GetFactory, opens a channel and awaits one remote operation. It closes the factory on success
 * and aborts it in finally, so no factory or channel outlives a call. GetFactory picks the
 * endpoint from the constructor flag. Any failure, whether in building the factory or in the
 * remote call, reaches the caller as a plain Exception with the original as InnerException.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;

namespace Galsavel.Milefen.Services.Proxies
{
    public class AdressPurposeProxy
    {
        /// <summary>
        /// The defaults use the configuration-file endpoint and a 1,000,000 byte receive limit. The
        /// limit only matters when isNetCore is true, because only that path builds its own
        /// binding.
        /// </summary>
        public AdressPurposeProxy(bool isNetCore = false, Int32 maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<AdressPurpose<Guid>> Get(Guid id)
        {
            ChannelFactory<IAdressPurpose> client = null;
            try
            {
                client = GetFactory();
                var result = await client.CreateChannel().Get(id);
                // Close is reached only on success; when the remote call throws, the finally block
                // aborts the factory.
                client.Close();
                return result;
            }
            catch (Exception ex)
            {
                // Service faults and timeouts are rethrown with this same message, so callers have
                // to read InnerException to find the real cause.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                // finally also runs after a successful Close, so Abort is called on every path.
                // client is null here only when GetFactory itself threw.
                client?.Abort();
            }
        }
        public async Task<IEnumerable<AdressPurpose<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IAdressPurpose> client = null;
            try
            {
                client = GetFactory();
                // page and size are passed to the service unchanged, with no range checks here.
                var result = await client.CreateChannel().GetList(page, size);
                client.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                client?.Abort();
            }
        }
        public async Task<AdressPurpose<Guid>> Add(AdressPurpose<Guid> contract)
        {
            ChannelFactory<IAdressPurpose> client = null;
            try
            {
                client = GetFactory();
                var result = await client.CreateChannel().Add(contract);
                client.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                client?.Abort();
            }
        }
        public async Task Update(AdressPurpose<Guid> contract)
        {
            ChannelFactory<IAdressPurpose> client = null;
            try
            {
                client = GetFactory();
                await client.CreateChannel().Update(contract);
                client.Close();
            }
            catch (Exception ex)
            {

                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                client?.Abort();
            }
        }
        public async Task Delete(AdressPurpose<Guid> contract)
        {
            ChannelFactory<IAdressPurpose> client = null;
            try
            {
                client = GetFactory();
                await client.CreateChannel().Delete(contract);
                client.Close();
            }
            catch (Exception ex)
            {

                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                client?.Abort();
            }
        }
        private ChannelFactory<IAdressPurpose> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // None sends messages without transport or message security.
                    // MaxReceivedMessageSize is read on each call, so changing the public property
                    // affects the next factory built.
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = MaxReceivedMessageSize,
                    };
                    // EndPointService must be set before any call on this path. A null or
                    // malformed address makes the EndpointAddress constructor throw, and the catch
                    // below wraps that error.
                    return new ChannelFactory<IAdressPurpose>(binding, new EndpointAddress(EndPointService));
                }
                // The string overload treats the value as the name of a client endpoint in the
                // configuration file, and that endpoint's binding and address are then used.
                return new ChannelFactory<IAdressPurpose>(GetNameEndPoint);

            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }

        }
        public Int32 MaxReceivedMessageSize { get; set; }
        private bool IsNetCore { get; set; }
        public String EndPointService { get; set; }
        private String GetNameEndPoint
        {
            get
            {
                // A missing key gives null from AppSettings, so ToString throws
                // NullReferenceException, which reaches callers wrapped by GetFactory.
                return ConfigurationManager.AppSettings["AppServer:AdressPurposeProxy"].ToString();
            }
        }

    }
}
