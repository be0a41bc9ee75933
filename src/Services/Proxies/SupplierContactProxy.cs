/*
 * Forwards supplier-contact reads and writes to a remote ISupplierContact WCF service, one call at
 * a time. Each public method gets a fresh ChannelFactory from GetFactory, creates one channel,
 * awaits a single remote operation, closes the factory on success and aborts it in finally, so
 * nothing is reused between calls. The flag given to the constructor decides how GetFactory builds
 * the factory. It either builds a BasicHttpBinding in code and aims it at EndPointService, or uses
 * a named client endpoint from the configuration file.
 */
using Galsavel.Milefen.Core.Contracts.Supplier.Services;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Domain.Supplier;


namespace Galsavel.Milefen.Services.Proxies
{
    public class SupplierContactProxy
    {

        /// <summary>
        /// isNetCore is fixed for the instance's lifetime because IsNetCore has a private setter.
        /// maxReceivedMessageSize matters only in that mode. EndPointService is not set here, so it
        /// must be assigned before the first call when isNetCore is true.
        /// </summary>
        public SupplierContactProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            this.IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        #region Implementation methods to IService<T,Id>
        /// <summary>
        /// Get a Entity by Id
        /// </summary>
        public async Task<SupplierContact<Guid>> Get(Guid id)
        {
            // Declared outside try so that finally can reach it. It stays null when GetFactory
            // throws, which is why Abort is called null-conditionally.
            ChannelFactory<ISupplierContact> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                var result = await channel.Get(id);
                // The factory is closed only after a successful call. When the call throws,
                // control jumps to the catch block and the finally block aborts this factory.
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                // Every failure gets the same message, whether it came from building the factory,
                // from the transport or from a fault returned by the service, so callers must read
                // InnerException to find the cause. A GetFactory failure is wrapped twice, once
                // there and once here.
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                // Runs on every path, including after a successful Close.
                factory?.Abort();
            }
        }


        public async Task<IEnumerable<SupplierContact<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ISupplierContact> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                var result = await channel.GetList(page, size);
                factory.Close();
                return result;


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<DataResult<SupplierContact<Guid>>> GetListPaginadoById(int page, int size, Guid Id)
        {
            ChannelFactory<ISupplierContact> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // Id is sent along with the paging values, and the reply is a DataResult rather
                // than a bare sequence.
                var result = await channel.GetListPaginadoById(page, size, Id);
                factory.Close();
                return result;


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<SupplierContact<Guid>> Add(SupplierContact<Guid> contract)
        {
            ChannelFactory<ISupplierContact> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                var result = await channel.Add(contract);
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }

        }


        public async Task Update(SupplierContact<Guid> contract)
        {
            ChannelFactory<ISupplierContact> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // There is no result to return; the Task completes once the remote update finishes
                // or faults.
                await channel.Update(contract);
                factory.Close();


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }

        }


        public async Task Delete(SupplierContact<Guid> contract)
        {
            ChannelFactory<ISupplierContact> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                await channel.Delete(contract);
                factory.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }

        }
        #endregion


        #region [Private Methods]

        private ChannelFactory<ISupplierContact> GetFactory()
        {
            try
            {
                if (this.IsNetCore)
                {
                    var myBinding = new BasicHttpBinding()
                    {
                        MaxReceivedMessageSize = this.MaxReceivedMessageSize
                    };
                    // EndpointAddress parses EndPointService as a URI, so an unset or malformed
                    // value throws here and is wrapped below.
                    var myEndpoint = new EndpointAddress(this.EndPointService);
                    return new ChannelFactory<ISupplierContact>(myBinding, myEndpoint);
                }
                else
                    return new ChannelFactory<ISupplierContact>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem ", ex);
            }
        }
        #endregion

        private bool IsNetCore { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        public string EndPointService { get; set; }

        private string GetNameEndPoint
        {
            // The value names a client endpoint element in the configuration file, and that
            // element supplies its own binding, so MaxReceivedMessageSize is ignored on this path.
            // A missing key makes the indexer return null and ToString throw, and GetFactory wraps
            // that error.
            get { return ConfigurationManager.AppSettings["AppServer:SupplierContactProxy"].ToString(); }
        }
    }
}
