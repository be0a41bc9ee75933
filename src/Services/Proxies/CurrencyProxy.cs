/*
 * Wraps a remote currency service reached through WCF in five async methods: get by id, paged
 * list, add, update and delete. The call path is always the same: GetFactory builds a fresh
 * ChannelFactory, CreateChannel opens a proxy, the single service method is awaited, and the
 * factory is closed, then aborted in finally. The constructor sets the endpoint mode once. In
 * isNetCore mode the public EndPointService and MaxReceivedMessageSize drive a binding built in
 * code; otherwise an endpoint name taken from app settings is used.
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
    /// <summary>
    /// Client for the currency service, with one channel factory per call that is closed on success
    /// and aborted on failure.
    /// </summary>
    public class CurrencyProxy
    {

        /// <summary>
        /// IsNetCore is private and set only here. MaxReceivedMessageSize starts at 1000000 unless
        /// given, but stays public and writable.
        /// </summary>
        public CurrencyProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// The result from the service is returned as received. On any failure the factory is
        /// aborted and an Exception with a fixed message is thrown, keeping the cause in
        /// InnerException.
        /// </summary>
        public async Task<Currency<Guid>> Get(Guid id)
        {
            ChannelFactory<ICurrency> currency = null;
            try
            {
                currency = GetFactory();
                var request = await currency.CreateChannel().Get(id);
                currency.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                // Runs after both success and failure. After Close this is a second shutdown call
                // on a factory that is already closed; the null check covers a throw from
                // GetFactory.
                currency?.Abort();
            }
        }

        /// <summary>
        /// For example, GetList(2, 50) sends exactly 2 and 50 to the service; how pages are counted
        /// is decided remotely.
        /// </summary>
        public async Task<IEnumerable<Currency<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ICurrency> currency = null;
            try
            {
                currency = GetFactory();
                var request = await currency.CreateChannel().GetList(page, size);
                currency.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                currency?.Abort();
            }
        }

        /// <summary>
        /// The contract is sent as is, and the service's returned object is handed back, not the
        /// argument.
        /// </summary>
        public async Task<Currency<Guid>> Add(Currency<Guid> contract)
        {
            ChannelFactory<ICurrency> currency = null;
            try
            {
                currency = GetFactory();
                var request = await currency.CreateChannel().Add(contract);
                currency.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                currency?.Abort();
            }
        }

        public async Task Update(Currency<Guid> contract)
        {
            ChannelFactory<ICurrency> currency = null;
            try
            {
                currency = GetFactory();
                await currency.CreateChannel().Update(contract);
                currency.Close(); 
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                currency?.Abort();
            }
        }

        /// <summary>
        /// There is no catch, and the factory is built before the try. A service fault reaches the
        /// caller with its own type, and a GetFactory exception propagates without any Abort
        /// because nothing was assigned.
        /// </summary>
        public async Task Delete(Currency<Guid> contract)
        {
            var currency = GetFactory();
            try
            {
                await currency.CreateChannel().Delete(contract);
                currency.Close(); 
            }
            finally
            {
                currency.Abort();
            }
        }

        private bool IsNetCore { get; set; }

        public int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// Has no effect unless IsNetCore is true. It is read each time a factory is built, so it
        /// must be set before any call.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// A missing key gives null from the indexer, so ToString throws; the catch in GetFactory
        /// wraps that error.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:CurrencyProxy"].ToString();

        /// <summary>
        /// When IsNetCore is true, the binding is BasicHttpBinding with security mode None and the
        /// current MaxReceivedMessageSize, and EndpointAddress parses EndPointService. Otherwise
        /// ChannelFactory looks up the endpoint name in the client configuration. Errors from both
        /// branches are rethrown with the original inside.
        /// </summary>
        private ChannelFactory<ICurrency> GetFactory()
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
                    return new ChannelFactory<ICurrency>(binding, endpointAddress);
                }
                else
                {
                    return new ChannelFactory<ICurrency>(GetNameEndPoint);
                }
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem ", exception);
            }
        }
    }
}
