/*
 * Runs async customer operations against a remote WCF service: fetch one by id, fetch a page, add,
 * update and delete. Each method asks GetFactory for a new ChannelFactory, calls the service once
 * through a created channel, closes the factory when the call succeeds and always aborts it in
 * finally. Which endpoint is used depends on IsNetCore, fixed at construction: an unsecured HTTP
 * binding aimed at EndPointService, or a named endpoint found through the AppServer:CustomerProxy
 * app setting.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.Customer.Services;
using Galsavel.Milefen.Core.Domain.Customer;


namespace Galsavel.Milefen.Services.Proxies
{
    public class CustomerProxy
    {

        /// <summary>
        /// The mode flag is stored in a private property and so cannot be changed later. The size
        /// limit defaults to 1000000 and is only used by the binding built in code.
        /// </summary>
        public CustomerProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// Errors from GetFactory reach the caller nested two levels deep: the outer Exception
        /// comes from this catch, the middle one from GetFactory, and the innermost is the
        /// original.
        /// </summary>
        public async Task<Customer<Guid>> Get(Guid id)
        {
            ChannelFactory<ICustomer> customer = null;
            try
            {
                customer = GetFactory();
                var request = await customer.CreateChannel().Get(id);
                customer.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                // The finally block runs after the return value has been captured, so a successful
                // Get still aborts the factory it has just closed.
                customer?.Abort();
            }
        }

        /// <summary>
        /// The page request goes to the service unchanged. An empty result is returned as the
        /// service sent it.
        /// </summary>
        public async Task<IEnumerable<Customer<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ICustomer> customer = null;
            try
            {
                customer = GetFactory();
                var request = await customer.CreateChannel().GetList(page, size);
                customer.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                customer?.Abort();
            }
        }

        public async Task<Customer<Guid>> Add(Customer<Guid> contract)
        {
            ChannelFactory<ICustomer> customer = null;
            try
            {
                customer = GetFactory();
                var request = await customer.CreateChannel().Add(contract);
                customer.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                customer?.Abort();
            }
        }

        public async Task Update(Customer<Guid> contract)
        {
            ChannelFactory<ICustomer> customer = null;
            try
            {
                customer = GetFactory();
                await customer.CreateChannel().Update(contract);
                customer.Close(); 
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                customer?.Abort();
            }
        }

        /// <summary>
        /// GetFactory is outside the try and there is no catch. Failures from the service reach the
        /// caller unwrapped, while a factory failure still carries GetFactory's wrapper and leaves
        /// nothing to abort.
        /// </summary>
        public async Task Delete(Customer<Guid> contract)
        {
            var customer = GetFactory();
            try
            {
                await customer.CreateChannel().Delete(contract);
                customer.Close(); 
            }
            finally
            {
                customer.Abort();
            }
        }

        private bool IsNetCore { get; set; }

        /// <summary>
        /// Must be set before calling any method when IsNetCore is true; it is read again each time
        /// a factory is built.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Public and writable; every new binding reads the current value, so a change applies from
        /// the next call.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// The indexer gives null for a missing key, and calling ToString on null throws;
        /// GetFactory wraps that error.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:CustomerProxy"].ToString();

        /// <summary>
        /// The isNetCore branch pairs a BasicHttpBinding with security mode None and the
        /// MaxReceivedMessageSize cap with an address parsed from EndPointService. The other branch
        /// hands the configured name to ChannelFactory, which loads its binding from client
        /// configuration.
        /// </summary>
        private ChannelFactory<ICustomer> GetFactory()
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
                    return new ChannelFactory<ICustomer>(binding, endpointAddress);
                }
                else
                {
                    return new ChannelFactory<ICustomer>(GetNameEndPoint);
                }
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem ", exception);
            }
        }
    }
}
