/*
 * Manages integration modes on a remote WCF service through async get by id, paged list, add,
 * update and delete. All five methods build a new ChannelFactory through GetFactory, call the
 * service once on a new channel, close the factory after a successful call and abort it in
 * finally, wrapping any exception together with its cause. The endpoint comes either from a
 * BasicHttpBinding built in code, when isNetCore is set, or from an endpoint name read under the
 * AppServer:IntegrationModeProxy setting.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;

namespace Galsavel.Milefen.Services.Proxies
{
    public class IntegrationModeProxy
    {
        /// <summary>
        /// The endpoint mode is fixed here through a private property. The 1000000-byte default
        /// limit applies only to the binding built in code, and it can be changed later through the
        /// public property.
        /// </summary>
        public IntegrationModeProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// The result of the remote Get is returned unchanged. Any failure along the way becomes an
        /// Exception with a fixed message and the cause in InnerException.
        /// </summary>
        public async Task<IntegrationMode<Guid>> Get(Guid id)
        {
            ChannelFactory<IIntegrationMode> integration = null;
            try
            {
                integration = GetFactory();
                var request = await integration.CreateChannel().Get(id);
                integration.Close();
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                // Runs on every path, so a successful call closes the factory and then aborts it
                // as well. The null check covers a throw from GetFactory.
                integration?.Abort();
            }
        }

        /// <summary>
        /// For a call such as GetList(0, 20), the values 0 and 20 go straight to the service; there
        /// is no range check here.
        /// </summary>
        public async Task<IEnumerable<IntegrationMode<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IIntegrationMode> integration = null;
            try
            {
                integration = GetFactory();
                var request = await integration.CreateChannel().GetList(page, size);
                integration.Close();
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                integration?.Abort();
            }
        }

        /// <summary>
        /// The object returned comes from the service, not from the contract passed in, so fields
        /// set on the service side appear only in the result.
        /// </summary>
        public async Task<IntegrationMode<Guid>> Add(IntegrationMode<Guid> contract)
        {
            ChannelFactory<IIntegrationMode> integration = null;
            try
            {
                integration = GetFactory();
                var request = await integration.CreateChannel().Add(contract);
                integration.Close();
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                integration?.Abort();
            }
        }

        public async Task Update(IntegrationMode<Guid> contract)
        {
            ChannelFactory<IIntegrationMode> integration = null;
            try
            {
                integration = GetFactory();
                await integration.CreateChannel().Update(contract);
                integration.Close();
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                integration?.Abort();
            }
        }

        /// <summary>
        /// Delete uses the same try, catch and finally as the other methods, so a failure reaches
        /// the caller in the same wrapped form.
        /// </summary>
        public async Task Delete(IntegrationMode<Guid> contract)
        {
            ChannelFactory<IIntegrationMode> integration = null;
            try
            {
                integration = GetFactory();
                await integration.CreateChannel().Delete(contract);
                integration.Close();
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                integration?.Abort();
            }
        }

        private bool IsNetCore { get; set; }

        /// <summary>
        /// Needed before the first call when IsNetCore is true. It is read on each call, so a
        /// change applies from the next call.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Every call builds a new binding, so a new value applies from the next call onward.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }


        /// <summary>
        /// The setting is read on each call without a default. A missing key gives null, and
        /// ToString throws inside the try in GetFactory.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:IntegrationModeProxy"].ToString();

        /// <summary>
        /// The isNetCore branch creates an unsecured BasicHttpBinding with the current size limit
        /// and parses EndPointService into an EndpointAddress. The other branch looks up the
        /// configured endpoint name. Either failure is rethrown with a fixed message, so a caller
        /// sees it wrapped twice.
        /// </summary>
        private ChannelFactory<IIntegrationMode> GetFactory()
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
                    return new ChannelFactory<IIntegrationMode>(binding, endpointAddress);
                }
                else
                {
                    return new ChannelFactory<IIntegrationMode>(GetNameEndPoint);
                }
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem ", exception);
            }
        }
    }
}
