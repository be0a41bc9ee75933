/*
 * Calls a remote product-quality service over WCF to read one record by id, read a page of
 * records, or add, update or delete a record. Each public method gets a new ChannelFactory from
 * GetFactory, creates a channel, awaits one operation, closes the factory and returns the result.
 * A finally block aborts the factory on every exit. GetFactory picks one of two setups based on
 * the constructor flag: a BasicHttpBinding built in code and aimed at EndPointService, or a named
 * client endpoint whose name comes from app settings. When the flag is true, EndPointService must
 * be set before any call.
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
    public class ProductQualityProxy
    {
       

        #region Properties
        /// <summary>
        /// Set only by the constructor; it decides which branch GetFactory takes.
        /// </summary>
        private bool IsNetCore { get; set; }

        /// <summary>
        /// Read only when IsNetCore is true. If it is left null, building the EndpointAddress
        /// throws, and GetFactory wraps that error.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Applies only to the binding built in code. The named-endpoint path takes its limits from
        /// configuration instead.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        #endregion

        

        private string GetNameEndPoint
        {
            get
            {
                // Returns an endpoint configuration name, not an address. If the key is missing,
                // the indexer returns null and ToString throws, so the caller sees GetFactory's
                // wrapped exception.
                return ConfigurationManager.AppSettings["AppServer:ProductQualityProxy"].ToString();
            }
        }

        public ProductQualityProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }


        public async Task<ProductQuality<Guid>> Get(Guid id)
        {
            ChannelFactory<IProductQuality> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Get(id);
                // Close only runs after a successful call; when the call throws, the factory is
                // aborted and only the wrapped exception reaches the caller.
                channelFactory.Close();
                return result;
            }
            catch (Exception e)
            {
                // Every failure is rethrown as a plain Exception with the original kept as
                // InnerException, including a GetFactory error that is already wrapped once.
                // Callers must read InnerException to learn the real cause.
                throw new Exception("The configuration of en point has problem", e);
            }
            finally
            {
                channelFactory?.Abort();
            }

        }

        /// <summary>
        /// page and size go to the service unchanged; nothing here checks their range.
        /// </summary>
        public async Task<IEnumerable<ProductQuality<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IProductQuality> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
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
        public async Task<ProductQuality<Guid>> Add(ProductQuality<Guid> contract)
        {
            ChannelFactory<IProductQuality> channelFactory = null;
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

        public async Task Update(ProductQuality<Guid> contract)
        {
            ChannelFactory<IProductQuality> channelFactory = null;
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
        /// Here the factory is created before the try and there is no catch. A service failure
        /// therefore reaches the caller unwrapped, while a GetFactory failure still carries
        /// GetFactory's own wrapper.
        /// </summary>
        public async Task Delete(ProductQuality<Guid> contract)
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

        private ChannelFactory<IProductQuality> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    // With the default of 1000000 bytes, a 1200000-byte response is over the limit
                    // and the call fails.
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IProductQuality>(binding, new EndpointAddress(EndPointService));
                }
                return new ChannelFactory<IProductQuality>(GetNameEndPoint);
            }
            catch (Exception e)
            {
                throw new Exception("The configuration of en point has problem ", e);
            }

        }
    }
}
