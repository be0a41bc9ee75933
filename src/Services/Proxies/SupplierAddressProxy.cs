/*
 * Sends supplier address reads and writes to a WCF service, including a paged lookup by an owning
 * id that returns a DataResult. Each public method gets a new channel factory from GetFactory,
 * makes one call, closes the factory and aborts it in finally. Get, GetList, Delete and
 * GetListPaginadoById wrap every error in a generic Exception. Add and Update have no catch and
 * let the original exception through. On the isNetCore path, the binding also gets three-minute
 * open, receive and close timeouts.
 */
using Galsavel.Milefen.Core.Contracts.Supplier.Services;
using Galsavel.Milefen.Core.Domain.Supplier;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Services.Proxies
{
    public class SupplierAddressProxy
    {
        /// <summary>
        /// Both arguments are optional. The size limit defaults to 1000000 bytes and is used only
        /// by the in-code binding.
        /// </summary>
        public SupplierAddressProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<SupplierAddress<Guid>> Get(Guid id)
        {
            ChannelFactory<ISupplierAddress> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<SupplierAddress<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ISupplierAddress> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().GetList(page, size);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task<SupplierAddress<Guid>> Add(SupplierAddress<Guid> contract)
        {
            // GetFactory runs before the try. A factory error therefore escapes with GetFactory's
            // single wrapper, and finally never runs.
            var channelFactory = GetFactory();
            try
            {
                var result = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return result;
            }
            finally
            {
                // Abort follows Close on success and cuts the factory off on failure. Without a
                // catch, the service's exception reaches the caller unchanged.
                channelFactory.Abort();
            }
        }

        public async Task Update(SupplierAddress<Guid> contract)
        {
            // The same shape as Add: Update errors pass through unwrapped, while only GetFactory
            // errors carry the generic message.
            var channelFactory = GetFactory();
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
        public async Task Delete(SupplierAddress<Guid> contract)
        {
            ChannelFactory<ISupplierAddress> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().Delete(contract);
                channelFactory.Close();
            }
            catch (Exception ex)
            {
                // Unlike Add and Update, Delete wraps every failure, so callers see different
                // exception shapes across this proxy's write methods.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        /// <summary>
        /// page, size and Id are forwarded in that order. The DataResult comes back exactly as the
        /// service built it, with no checks here.
        /// </summary>
        public async Task<DataResult<SupplierAddress<Guid>>> GetListPaginadoById(int page, int size, Guid Id)
        {
            ChannelFactory<ISupplierAddress> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().GetListPaginadoById(page, size, Id);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        private ChannelFactory<ISupplierAddress> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    // TimeSpan(0, 3, 0) is zero hours, three minutes and zero seconds. The open,
                    // receive and close timeouts each become three minutes, while SendTimeout
                    // keeps the binding default.
                    binding.OpenTimeout = new TimeSpan(0, 3, 0);
                    binding.ReceiveTimeout = new TimeSpan(0, 3, 0);
                    binding.CloseTimeout = new TimeSpan(0, 3, 0);
                    return new ChannelFactory<ISupplierAddress>(binding, new EndpointAddress(EndPointService));
                }
                // When isNetCore is false, the timeouts and size limit above are ignored. The
                // named configuration endpoint supplies all binding settings.
                return new ChannelFactory<ISupplierAddress>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        private bool IsNetCore { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        public string EndPointService { get; set; }
        /// <summary>
        /// A missing key makes the indexer return null, so ToString throws a NullReferenceException
        /// that GetFactory wraps.
        /// </summary>
        private string GetNameEndPoint => System.Configuration.ConfigurationManager.AppSettings["AppServer:SupplierAddressProxy"].ToString();
    }
}
