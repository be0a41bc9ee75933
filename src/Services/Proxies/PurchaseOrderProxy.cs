/*
 * Calls a remote purchase-order service over WCF: get by id, paged list, parent-filtered lists
 * returning DataResult, and add, update and delete. Each public method gets a fresh ChannelFactory
 * from GetFactory, creates a channel, awaits one operation, closes the factory and aborts it in a
 * finally block, so no connection state outlives a call. Most operations rethrow failures as a
 * plain Exception wrapping the cause, but Add lets errors through in their original type.
 * GetFactory uses a BasicHttpBinding aimed at EndPointService when the constructor flag is true,
 * and otherwise a client endpoint named in app settings.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Collections.Generic;
using Galsavel.Milefen.Core.Domain.IFF;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Contracts.PurchaseOrder.Services;
using Galsavel.Milefen.Core.Domain.PurchaseOrder;
using Galsavel.Standard.Data;

namespace Galsavel.Milefen.Services.Proxies
{
    public class PurchaseOrderProxy
    {
       

        #region Properties
        /// <summary>
        /// Only the constructor sets this; GetFactory reads it on every call.
        /// </summary>
        private bool IsNetCore { get; set; }

        /// <summary>
        /// Must be assigned before any call when IsNetCore is true; the configured-endpoint path
        /// ignores it.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Used only on the code-built binding; the configured endpoint keeps its own limit.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        #endregion

        

        private string GetNameEndPoint
        {
            get
            {
                // The value is an endpoint configuration name. If the key is missing, the indexer
                // returns null and ToString throws inside GetFactory's try.
                return ConfigurationManager.AppSettings["AppServer:PurchaseOrderProxy"].ToString();
            }
        }

        public PurchaseOrderProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }


        public async Task<PurchaseOrder<Guid>> Get(Guid id)
        {
            ChannelFactory<IPurchaseOrder> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Get(id);
                // If the call throws, Close is not reached and the finally block aborts the
                // factory.
                channelFactory.Close();
                return result;
            }
            catch (Exception e)
            {
                // Keeps the original error as InnerException; a GetFactory failure is wrapped a
                // second time here.
                throw new Exception("The configuration of en point has problem", e);
            }
            finally
            {
                channelFactory?.Abort();
            }

        }
        #region Server

        public async Task<IEnumerable<PurchaseOrder<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IPurchaseOrder> channelFactory = null;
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
        /// <summary>
        /// Forwards page, size and identifer in order to the service's GetListParent and returns
        /// its DataResult unchanged.
        /// </summary>
        public async Task<DataResult<PurchaseOrder<Guid>>> GetListParent(int page, int size, Guid identifer)
        {
            ChannelFactory<IPurchaseOrder> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var invocation = await channelFactory.CreateChannel().GetListParent(page, size, identifer);
                channelFactory.Close();
                return invocation;
            }
            catch (Exception e)
            {
                throw new Exception("The configuration of en point has problem ", e);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }


        /// <summary>
        /// Identical in shape to GetListParent but calls the GetListParentOption2 operation.
        /// </summary>
        public async Task<DataResult<PurchaseOrder<Guid>>> GetListParentOption2(int page, int size, Guid identifer)
        {
            ChannelFactory<IPurchaseOrder> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var invocation = await channelFactory.CreateChannel().GetListParentOption2(page, size, identifer);
                channelFactory.Close();
                return invocation;
            }
            catch (Exception e)
            {
                throw new Exception("The configuration of en point has problem ", e);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }
        #endregion

        #region E-PS
        /// <summary>
        /// The five-argument overload maps to the service operation GetListParent2, passing id, id3
        /// and id2 in that order.
        /// </summary>
        public async Task<DataResult<PurchaseOrder<Guid>>> GetListParent(int page, int size, Guid id, Guid id3, string id2)
        {
            ChannelFactory<IPurchaseOrder> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var invocation = await channelFactory.CreateChannel().GetListParent2(page, size, id, id3, id2);
                channelFactory.Close();
                return invocation;
            }
            catch (Exception e)
            {
                throw new Exception("The configuration of en point has problem ", e);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }
        #endregion

        /// <summary>
        /// The factory is created outside the try and there is no catch. Service errors from Add
        /// therefore reach the caller in their original type, and GetFactory errors keep only
        /// GetFactory's wrapper.
        /// </summary>
        public async Task<PurchaseOrder<Guid>> Add(PurchaseOrder<Guid> contract)
        {
            var channelFactory = GetFactory();
            try
            {
                var invocation = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return invocation;
            }
            finally
            {
                channelFactory.Abort();
            }
        }

        public async Task Update(PurchaseOrder<Guid> contract)
        {
            ChannelFactory<IPurchaseOrder> channelFactory = null;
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
        /// Creates the factory inside the try, so failures are wrapped.
        /// </summary>
        public async Task Delete(PurchaseOrder<Guid> contract)
        {
            ChannelFactory<IPurchaseOrder> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().Delete(contract);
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

        private ChannelFactory<IPurchaseOrder> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    // With the default of 1000000, a response of 1500000 bytes exceeds the limit
                    // and the call fails.
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IPurchaseOrder>(binding, new EndpointAddress(EndPointService));
                }
                return new ChannelFactory<IPurchaseOrder>(GetNameEndPoint);
            }
            catch (Exception e)
            {
                throw new Exception("The configuration of en point has problem ", e);
            }
        }
    }
}
