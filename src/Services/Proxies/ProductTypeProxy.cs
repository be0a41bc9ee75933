/*
 * Wraps a remote product-type service over WCF with get-by-id, paged list, add, update and delete.
 * Every operation builds its own ChannelFactory through GetFactory, creates a channel, awaits a
 * single call, closes the factory and aborts it in finally, so no factory is kept between calls.
 * The constructor flag decides how GetFactory connects: either an unsecured BasicHttpBinding aimed
 * at EndPointService, or a client endpoint named by an app-settings entry. When the flag is true,
 * EndPointService must be assigned before the first call.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Collections.Generic;
using Galsavel.Milefen.Core.Domain.IFF;
using Galsavel.Milefen.Core.Contracts.IFF.Services;


namespace Galsavel.Milefen.Services.Proxies
{
    public class ProductTypeProxy
    {
       

        #region Properties
        /// <summary>
        /// Private and set once in the constructor, so the connection mode cannot change after
        /// construction.
        /// </summary>
        private bool IsNetCore { get; set; }

        /// <summary>
        /// Used only on the BasicHttpBinding path; the configured-endpoint path ignores it.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// The constructor default is 1000000 bytes. The configured-endpoint path ignores this
        /// value.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        #endregion

        

        private string GetNameEndPoint
        {
            get
            {
                // The setting's value must match a client endpoint name in configuration. A
                // missing key yields null here, and ToString then throws inside GetFactory.
                return ConfigurationManager.AppSettings["AppServer:ProductTypeProxy"].ToString();
            }
        }

        public ProductTypeProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }


        public async Task<ProductType<Guid>> Get(Guid id)
        {
            ChannelFactory<IProductType> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Get(id);
                // Close is skipped when the call throws, so the finally block aborts the factory on
                // failure.
                channelFactory.Close();
                return result;
            }
            catch (Exception e)
            {
                // Wraps the original error as InnerException. An error already wrapped by
                // GetFactory ends up nested two levels deep.
                throw new Exception("The configuration of en point has problem", e);
            }
            finally
            {
                channelFactory?.Abort();
            }

        }

        public async Task<IEnumerable<ProductType<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IProductType> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // Paging values are passed through as given; page 0 or a negative size is left for
                // the service to handle.
                var result = await channelFactory.CreateChannel().GetList(page, size);
                channelFactory.Close();
                return result;
            }
            catch (Exception e)
            {
                throw new Exception("The configuration of en point has problem", e);
            }
            finally
            {
                channelFactory?.Abort();
            }

        }
        public async Task<ProductType<Guid>> Add(ProductType<Guid> contract)
        {
            ChannelFactory<IProductType> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return result;
            }
            catch (Exception e)
            {
                throw new Exception("The configuration of en point has problem", e);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task Update(ProductType<Guid> contract)
        {
            ChannelFactory<IProductType> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().Update(contract);
                channelFactory.Close();
            }
            catch (Exception e)
            {
                throw new Exception("The configuration of en point has problem", e);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }
        /// <summary>
        /// The only operation without a catch: service errors propagate in their original type.
        /// GetFactory runs before the try, so the finally never sees a null factory.
        /// </summary>
        public async Task Delete(ProductType<Guid> contract)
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

        private ChannelFactory<IProductType> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // Security mode None, so messages go without transport or message security on
                    // this path.
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IProductType>(binding, new EndpointAddress(EndPointService));
                }
                return new ChannelFactory<IProductType>(GetNameEndPoint);
            }
            catch (Exception e)
            {
                throw new Exception("The configuration of en point has problem ", e);
            }

        }
    }
}
