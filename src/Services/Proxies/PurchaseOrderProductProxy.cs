/*
 * Gives callers async access to a remote purchase-order-product service over WCF: single fetch,
 * paged list, parent-filtered lists, file loading from XML elements, and add, update and delete.
 * Every public method asks GetFactory for a new ChannelFactory, creates a channel, awaits exactly
 * one service operation, closes the factory and aborts it in finally, so nothing is shared between
 * calls except the configuration fields. Every failure, including ones from GetFactory, is
 * rethrown as a plain Exception whose InnerException holds the cause. The constructor flag chooses
 * a BasicHttpBinding aimed at EndPointService, which must then be set first, or a named client
 * endpoint from app settings.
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
using System.Xml.Linq;

namespace Galsavel.Milefen.Services.Proxies
{
    public class PurchaseOrderProductProxy
    {
       

        #region Properties
        /// <summary>
        /// Fixed by the constructor; decides whether GetFactory builds the binding in code or uses
        /// configuration.
        /// </summary>
        private bool IsNetCore { get; set; }

        /// <summary>
        /// Needed only when IsNetCore is true; if it is null, GetFactory fails while building the
        /// EndpointAddress.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Applied only on the code-built binding path.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }
        #endregion

        

        private string GetNameEndPoint
        {
            get
            {
                // Returns a client endpoint configuration name. A missing key makes ToString throw
                // on null, and the error comes back wrapped by GetFactory.
                return ConfigurationManager.AppSettings["AppServer:PurchaseOrderProductProxy"].ToString();
            }
        }

        public PurchaseOrderProductProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }


        public async Task<PurchaseOrderProduct<Guid>> Get(Guid id)
        {
            ChannelFactory<IPurchaseOrderProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Get(id);
                // Close is skipped when the call throws, and the finally block aborts the factory.
                channelFactory.Close();
                return result;
            }
            catch (Exception e)
            {
                // A GetFactory error reaches this point already wrapped, so it ends up nested two
                // levels deep.
                throw new Exception("The configuration of en point has problem", e);
            }
            finally
            {
                channelFactory?.Abort();
            }

        }

        #region Server

        /// <summary>
        /// page and size go to the service unchanged; there is no range check here.
        /// </summary>
        public async Task<IEnumerable<PurchaseOrderProduct<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IPurchaseOrderProduct> channelFactory = null;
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
        /// Forwards the three values in the same order to the service's GetListParent. The result
        /// comes back as a DataResult rather than a plain sequence.
        /// </summary>
        public async Task<DataResult<PurchaseOrderProduct<Guid>>> GetListParent(int page, int size, Guid identifer)
        {
            ChannelFactory<IPurchaseOrderProduct> channelFactory = null;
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
        /// Same signature as GetListParent but routed to the service's GetListParentOption2
        /// operation. Only the remote operation differs.
        /// </summary>
        public async Task<DataResult<PurchaseOrderProduct<Guid>>> GetListParentOption2(int page, int size, Guid identifer)
        {
            ChannelFactory<IPurchaseOrderProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var invocation = await channelFactory.CreateChannel().GetListParentOption2(page, size,identifer );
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

        #region cliente
        /// <summary>
        /// This overload of GetListParent calls the service operation GetListParent2, not
        /// GetListParent. It passes id, id3 and id2 in that order, and callers choose between the
        /// overloads by argument count.
        /// </summary>
        public async Task<DataResult<PurchaseOrderProduct<Guid>>> GetListParent(int page, int size, Guid id, Guid id3, string id2)
        {
            ChannelFactory<IPurchaseOrderProduct> channelFactory = null;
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

        public async Task<PurchaseOrderProduct<Guid>> Add(PurchaseOrderProduct<Guid> contract)
        {
            ChannelFactory<IPurchaseOrderProduct> channelFactory = null;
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
        /// <summary>
        /// Sends the whole list of XElement values in one request together with the paging values
        /// and identifier. The list's size counts toward the message, so a large list can hit the
        /// binding's size limit.
        /// </summary>
        public async Task<DataResult<PurchaseOrderProduct<Guid>>> CargueArchivo(int page, int size, List<XElement> xmlElements, Guid identifier)
        {
            ChannelFactory<IPurchaseOrderProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().CargueArchivo(page, size, xmlElements, identifier);
                channelFactory.Close();
                return result;
            }
            catch (Exception e)
            {
                // Wraps failures from both serialization of the XML list and the remote call.
                throw new Exception("The configuration of en point has problem ", e);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task Update(PurchaseOrderProduct<Guid> contract)
        {
            ChannelFactory<IPurchaseOrderProduct> channelFactory = null;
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
        /// Unlike the other Delete variants, this one creates the factory inside the try and wraps
        /// failures like the other operations here.
        /// </summary>
        public async Task Delete(PurchaseOrderProduct<Guid> contract)
        {
            ChannelFactory<IPurchaseOrderProduct> channelFactory = null;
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

        private ChannelFactory<IPurchaseOrderProduct> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    // With the default of 1000000 bytes, a DataResult response larger than that
                    // fails on this path and is wrapped.
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IPurchaseOrderProduct>(binding, new EndpointAddress(EndPointService));
                }
                // Uses the name from GetNameEndPoint; if no client endpoint has that name, the
                // constructor throws and the catch wraps it.
                return new ChannelFactory<IPurchaseOrderProduct>(GetNameEndPoint);
            }
            catch (Exception e)
            {
                throw new Exception("The configuration of en point has problem ", e);
            }

        }
    }
}
