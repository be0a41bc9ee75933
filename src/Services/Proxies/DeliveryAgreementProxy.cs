/*
 * Exposes async get, paged list, add, update and delete operations for delivery agreements held by
 * a remote WCF service. Every method follows one pattern: it gets a new ChannelFactory from
 * GetFactory, creates a channel, awaits the one service call, closes the factory on success, wraps
 * any exception in a plain Exception and aborts the factory in finally. Delete follows this
 * pattern as well, so all five methods report failures the same way. The constructor decides
 * whether GetFactory builds an HTTP binding in code or uses an endpoint name from app settings.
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
    public class DeliveryAgreementProxy
    {
        /// <summary>
        /// IsNetCore is private and set once here. MaxReceivedMessageSize defaults to 1000000 and
        /// is public, so it can be changed later.
        /// </summary>
        public DeliveryAgreementProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// The agreement is looked up by id on the remote side. A failure produces an Exception
        /// with a fixed message and the cause as InnerException.
        /// </summary>
        public async Task<DeliveryAgreement<Guid>> Get(Guid id)
        {
            ChannelFactory<IDeliveryAgreement> deliveryAgreement = null;
            try
            {
                deliveryAgreement = GetFactory();
                var request = await deliveryAgreement.CreateChannel().Get(id);
                deliveryAgreement.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                // The null check matters when GetFactory throws, because the variable was set to
                // null before the try.
                deliveryAgreement?.Abort();
            }
        }

        public async Task<IEnumerable<DeliveryAgreement<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IDeliveryAgreement> deliveryAgreement = null;
            try
            {
                deliveryAgreement = GetFactory();
                var request = await deliveryAgreement.CreateChannel().GetList(page, size);
                // Close runs only when the call succeeds; on failure the finally block aborts
                // the factory.
                deliveryAgreement.Close();
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                deliveryAgreement?.Abort();
            }
        }

        /// <summary>
        /// The value returned is the service's reply, which can differ from the contract sent.
        /// </summary>
        public async Task<DeliveryAgreement<Guid>> Add(DeliveryAgreement<Guid> contract)
        {
            ChannelFactory<IDeliveryAgreement> deliveryAgreement = null;
            try
            {
                deliveryAgreement = GetFactory();
                var request = await deliveryAgreement.CreateChannel().Add(contract);
                deliveryAgreement.Close();
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                deliveryAgreement?.Abort();
            }
        }

        /// <summary>
        /// Update has no result. Success is shown only by finishing without an exception, which
        /// happens after Close succeeds.
        /// </summary>
        public async Task Update(DeliveryAgreement<Guid> contract)
        {
            ChannelFactory<IDeliveryAgreement> deliveryAgreement = null;
            try
            {
                deliveryAgreement = GetFactory();
                await deliveryAgreement.CreateChannel().Update(contract);
                deliveryAgreement.Close();
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                deliveryAgreement?.Abort();
            }
        }

        /// <summary>
        /// Delete is wrapped like the other methods, so a caller sees the same fixed message
        /// whichever operation fails.
        /// </summary>
        public async Task Delete(DeliveryAgreement<Guid> contract)
        {
            ChannelFactory<IDeliveryAgreement> deliveryAgreement = null;
            try
            {
                deliveryAgreement = GetFactory();
                await deliveryAgreement.CreateChannel().Delete(contract);
                deliveryAgreement.Close();
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                deliveryAgreement?.Abort();
            }
        }

        private bool IsNetCore { get; set; }

        /// <summary>
        /// Needed only when IsNetCore is true. It must hold an address EndpointAddress can parse
        /// before the first call, and a change applies from the next call.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Read on each GetFactory call, so a new value applies to the next binding built.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// The key is looked up on each call. If it is missing, the indexer returns null and
        /// ToString throws inside the try in GetFactory.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:DeliveryAgreementProxy"].ToString();

        /// <summary>
        /// In code mode the factory gets an unsecured BasicHttpBinding capped at
        /// MaxReceivedMessageSize bytes per reply and an address from EndPointService. In
        /// configuration mode ChannelFactory resolves the endpoint name against the client
        /// configuration. Any error becomes an Exception with the original inside, which the
        /// calling method then wraps again.
        /// </summary>
        private ChannelFactory<IDeliveryAgreement> GetFactory()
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
                    return new ChannelFactory<IDeliveryAgreement>(binding, endpointAddress);
                }
                else
                {
                    return new ChannelFactory<IDeliveryAgreement>(GetNameEndPoint);
                }
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem ", exception);
            }
           
        }
    }
}
