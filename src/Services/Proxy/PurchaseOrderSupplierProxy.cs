/*
 * Forwards purchase-order-supplier operations to a remote IPurchaseOrderSupplier service over WCF,
 * one short-lived channel factory per call. Every public method gets a new factory from
 * GetFactory, creates a channel, awaits one service operation, closes the factory, and aborts it
 * in finally. No factory or channel outlives a call. GetFactory builds either an unsecured
 * BasicHttpBinding aimed at EndPointService or a named endpoint from configuration, depending on
 * IsNetCore. All methods except Add rethrow every failure as a general Exception wrapping the
 * original.
 */
using Galsavel.Milefen.Core.Contracts.PurchaseOrder.Services;
using Galsavel.Milefen.Core.Domain.PurchaseOrder;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Galsavel.Milefen.Services.Proxy
{
    public class PurchaseOrderSupplierProxy
    {
        /// <summary>
        /// IsNetCore has a private setter, so the transport choice is fixed at construction.
        /// EndPointService is not set here and has to be assigned before calls in the IsNetCore
        /// mode.
        /// </summary>
        public PurchaseOrderSupplierProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<PurchaseOrderSupplier<Guid>> Get(Guid id)
        {
            // Null until GetFactory returns, so the null-conditional Abort in finally skips the
            // case where factory creation itself threw.
            ChannelFactory<IPurchaseOrderSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                PurchaseOrderSupplier<Guid> response = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return response;
            }
            catch (Exception ex)
            {
                // Wraps both configuration errors and faults from the remote Get in the same
                // message; the real cause is only in InnerException.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Runs whether the call succeeded or threw, so a factory left open by a failed
                // call is torn down.
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<PurchaseOrderSupplier<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IPurchaseOrderSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                IEnumerable<PurchaseOrderSupplier<Guid>> response =
                    await channelFactory.CreateChannel().GetList(page, size);
                channelFactory.Close();
                return response;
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

        /// <summary>
        /// Passes page, size and the Guid straight to the service's GetListParent and returns its
        /// DataResult unchanged; this proxy does no paging of its own.
        /// </summary>
        public async Task<DataResult<PurchaseOrderSupplier<Guid>>> GetListParent(int page, int size, Guid identifer)
        {
            ChannelFactory<IPurchaseOrderSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<PurchaseOrderSupplier<Guid>> response = await channelFactory.CreateChannel().GetListParent(page, size, identifer);
                channelFactory.Close();
                return response;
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
        /// <summary>
        /// Same shape as GetListParent but calls the service's GetListParentOption2 with the same
        /// three arguments.
        /// </summary>
        public async Task<DataResult<PurchaseOrderSupplier<Guid>>> GetListParentOption2(int page, int size, Guid identifer)
        {
            ChannelFactory<IPurchaseOrderSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var response = await channelFactory.CreateChannel().GetListParentOption2(page, size, identifer);
                channelFactory.Close();
                return response;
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
        /// <summary>
        /// This overload of GetListParent is routed to the service's GetListParent2, passing id,
        /// id3 and id2 in that order.
        /// </summary>
        public async Task<DataResult<PurchaseOrderSupplier<Guid>>> GetListParent(int page, int size, Guid id, Guid id3, string id2)
        {
            ChannelFactory<IPurchaseOrderSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<PurchaseOrderSupplier<Guid>> result =
                    await channelFactory.CreateChannel().GetListParent2(page, size, id, id3, id2);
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

        public async Task<PurchaseOrderSupplier<Guid>> Add(PurchaseOrderSupplier<Guid> contract)
        {
            // Created outside the try with no catch. A GetFactory failure arrives already wrapped,
            // but a fault from the remote Add reaches the caller unwrapped. Unlike the other
            // methods, Abort needs no null check here.
            ChannelFactory<IPurchaseOrderSupplier> channelFactory = GetFactory();
            try
            {
                PurchaseOrderSupplier<Guid> response = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return response;
            }
            finally
            {
                channelFactory.Abort();
            }
        }

        public async Task Update(PurchaseOrderSupplier<Guid> contract)
        {
            ChannelFactory<IPurchaseOrderSupplier> channelFactory = null;
            try
            {
                // Factory creation sits inside the try, so unlike Add, both configuration and
                // service failures come back wrapped.
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().Update(contract);
                channelFactory.Close();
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

        public async Task Delete(PurchaseOrderSupplier<Guid> contract)
        {
            ChannelFactory<IPurchaseOrderSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().Delete(contract);
                channelFactory.Close();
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

        /// <summary>
        /// Each call builds and returns a new factory, reading IsNetCore, EndPointService and
        /// MaxReceivedMessageSize at that moment.
        /// </summary>
        private ChannelFactory<IPurchaseOrderSupplier> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // BasicHttpSecurityMode.None applies no transport or message security. Only in
                    // this branch is MaxReceivedMessageSize applied.
                    BasicHttpBinding basicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    basicHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IPurchaseOrderSupplier>(basicHttpBinding, new EndpointAddress(EndPointService));
                }

                // The app setting names a client endpoint in configuration, and that endpoint's
                // own binding decides message limits.
                return new ChannelFactory<IPurchaseOrderSupplier>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }
        /// <summary>
        /// Sends the whole list of XElement objects in a single service call to the service's
        /// CargueArchivo.
        /// </summary>
        public async Task CargueArchivo(List<XElement> xmlElements)
        {
            ChannelFactory<IPurchaseOrderSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().CargueArchivo(xmlElements);
                channelFactory.Close();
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
        /// <summary>
        /// Forwards Token and OverWrite unchanged to the service's InsertXLS; as with the other
        /// void calls, any failure is rethrown wrapped.
        /// </summary>
        public async Task InsertXLS(Guid Token, bool OverWrite)
        {
            ChannelFactory<IPurchaseOrderSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().InsertXLS(Token, OverWrite);
                channelFactory.Close();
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


        private bool IsNetCore { get; set; }
        public string EndPointService { get; set; }
        /// <summary>
        /// Public and settable after construction; since factories are built per call, a new value
        /// applies to the next request in the IsNetCore mode.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }


        private string GetNameEndPoint
        {
            get
            {
                // If the key is absent, the indexer yields null and ToString throws. That happens
                // inside GetFactory's try and so surfaces as its wrapped exception.
                return ConfigurationManager.AppSettings["AppServer:PurchaseOrderSupplierProxy"].ToString();
            }
        }

    }
}
