/*
 * Forwards sales-experience reads and writes to a remote ISalesExperience service over WCF. Each
 * public method asks GetFactory for a new channel factory, makes one awaited call on a fresh
 * channel, closes the factory, and aborts it in finally. No connection state is kept between
 * calls. IsNetCore, EndPointService and MaxReceivedMessageSize decide how GetFactory builds the
 * binding.
 */
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Services.Proxy
{
    public class SalesExperienceProxy
    {
        /// <summary>
        /// Only here can IsNetCore be set. The 1000000-byte default limit is applied only when
        /// GetFactory builds the BasicHttpBinding itself.
        /// </summary>
        public SalesExperienceProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<SalesExperience<Guid>> Get(Guid id)
        {
            // Left null until GetFactory succeeds so the finally block can skip Abort when there
            // is no factory.
            ChannelFactory<ISalesExperience> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                SalesExperience<Guid> response = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return response;
            }
            catch (Exception ex)
            {
                // Rethrows any failure, configuration or remote, as a general Exception with the
                // original kept as InnerException.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Executes on success and failure alike, so a factory left open by a thrown call
                // is torn down.
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<SalesExperience<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ISalesExperience> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                IEnumerable<SalesExperience<Guid>> result = await channelFactory.CreateChannel().GetList(page, size);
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

        public async Task<SalesExperience<Guid>> Add(SalesExperience<Guid> contract)
        {
            // Obtained before the try and with no catch, so errors from the remote Add, Update or
            // Delete reach the caller unwrapped while GetFactory errors arrive wrapped.
            ChannelFactory<ISalesExperience> channelFactory = GetFactory();
            try
            {
                SalesExperience<Guid> result = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return result;
            }
            finally
            {
                channelFactory.Abort();
            }
        }

        public async Task Update(SalesExperience<Guid> contract)
        {
            ChannelFactory<ISalesExperience> channelFactory = GetFactory();
            try
            {
                await channelFactory.CreateChannel().Update(contract);
                channelFactory.Close();
            }
            finally
            {
                channelFactory.Abort();
            }
        }

        public async Task Delete(SalesExperience<Guid> contract)
        {
            ChannelFactory<ISalesExperience> channelFactory = GetFactory();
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
        /// Returns a new factory per call, built from the property values current at that moment.
        /// </summary>
        private ChannelFactory<ISalesExperience> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // No security on this binding. EndPointService must hold the full service
                    // address for this branch to work.
                    BasicHttpBinding basicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    basicHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<ISalesExperience>(basicHttpBinding, new EndpointAddress(EndPointService));
                }

                // Uses the app setting as the name of a client endpoint in configuration; that
                // endpoint's binding governs message size here.
                return new ChannelFactory<ISalesExperience>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        private bool IsNetCore { get; set; }
        public int MaxReceivedMessageSize { get; set; }


        public string EndPointService { get; set; }

        private string GetNameEndPoint
        {
            get
            {
                // A missing key gives null from the indexer, and ToString then throws inside
                // GetFactory's try, which wraps it.
                return ConfigurationManager.AppSettings["AppServer:SalesExperienceProxy"].ToString();
            }
        }
    }
}
