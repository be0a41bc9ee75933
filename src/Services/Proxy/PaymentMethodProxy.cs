/*
 * Forwards payment-method reads and writes to a remote IPaymentMethod service over WCF. Each
 * public method builds a fresh factory through GetFactory, opens one channel, awaits one call,
 * closes the factory, and aborts it in finally. Nothing is reused between calls. The only shared
 * state is the three properties, which GetFactory reads to choose between an unsecured
 * BasicHttpBinding aimed at EndPointService and a named client endpoint from configuration.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;

namespace Galsavel.Milefen.Services.Proxy
{
    public class PaymentMethodProxy
    {
        /// <summary>
        /// IsNetCore can only be set here because its setter is private. The 1000000 default is a
        /// byte limit that reaches only the binding built in GetFactory's IsNetCore branch.
        /// </summary>
        public PaymentMethodProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<PaymentMethod<Guid>> Get(Guid id)
        {
            // Starts as null so that finally can skip Abort when GetFactory threw before producing
            // a factory.
            ChannelFactory<IPaymentMethod> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                PaymentMethod<Guid> response = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return response;
            }
            catch (Exception ex)
            {
                // Any failure, whether from building the factory or from the remote Get, is
                // rethrown as a general Exception that keeps the original as InnerException.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Runs on every path, so a factory still open after a failed call is torn down
                // rather than left behind.
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<PaymentMethod<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IPaymentMethod> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                IEnumerable<PaymentMethod<Guid>> result = await channelFactory.CreateChannel().GetList(page, size);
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

        public async Task<PaymentMethod<Guid>> Add(PaymentMethod<Guid> contract)
        {
            // Built outside the try. A configuration error therefore arrives as GetFactory's
            // wrapped exception, while a failure in the remote Add propagates unwrapped.
            ChannelFactory<IPaymentMethod> channelFactory = GetFactory();
            try
            {
                PaymentMethod<Guid> result = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return result;
            }
            finally
            {
                channelFactory.Abort();
            }
        }

        public async Task Update(PaymentMethod<Guid> contract)
        {
            ChannelFactory<IPaymentMethod> channelFactory = GetFactory();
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

        public async Task Delete(PaymentMethod<Guid> contract)
        {
            ChannelFactory<IPaymentMethod> channelFactory = GetFactory();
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
        /// A new factory is built per request from the current property values, so a changed
        /// EndPointService or MaxReceivedMessageSize applies to the next call.
        /// </summary>
        private ChannelFactory<IPaymentMethod> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    BasicHttpBinding basicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    basicHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IPaymentMethod>(basicHttpBinding, new EndpointAddress(EndPointService));
                }

                // The app setting's value is used as the name of a client endpoint in
                // configuration, and that endpoint's binding, not MaxReceivedMessageSize, sets the
                // limits.
                return new ChannelFactory<IPaymentMethod>(GetNameEndPoint);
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
                // A missing key makes the indexer return null and ToString throw; GetFactory's
                // catch wraps that.
                return ConfigurationManager.AppSettings["AppServer:PaymentMethodProxy"].ToString();
            }
        }
    }
}
