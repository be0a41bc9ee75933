/*
 * Wraps the IProduct service contract in async methods: single and paged reads, XML lists,
 * parent-filtered pages, add, update, delete, and two bulk-load calls. Each method builds a new
 * WCF channel factory, awaits one call on a new channel, closes the factory on success and aborts
 * it in a finally block. GetFactory chooses per call between a tuned unsecured BasicHttpBinding at
 * EndPointService (when IsNetCore is set) and a named client endpoint read from app settings.
 * Unlike the other proxies, Update and Delete here also wrap their errors, so every public method
 * reports failures as a generic Exception with the cause in InnerException.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.Product.Services;
using ConfigurationManager = System.Configuration.ConfigurationManager;
using ProductErp = Galsavel.Milefen.Core.Domain.Product.Product<System.Guid>;
using Galsavel.Standard.Data;
using System.Xml.Linq;

namespace Galsavel.Milefen.Services.Proxies
{
    public class ProductProxy
    {
        /// <summary>
        /// Set once by the constructor and checked on every GetFactory call.
        /// </summary>
        private bool IsNetCore { get; set; }
        /// <summary>
        /// The only way to give an address on the IsNetCore path. It is read when each factory is
        /// built, so assign it before the first call.
        /// </summary>
        public string EndPointService { get; set; }
        /// <summary>
        /// Private and set only by the constructor, with int.MaxValue as the default instead of
        /// 1000000. It drives both MaxReceivedMessageSize and MaxBufferSize of the IsNetCore
        /// binding, so lowering it shrinks the largest list a call can return.
        /// </summary>
        private int MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// Evaluated per call. A missing key gives null from AppSettings, and the ToString throw is
        /// caught and wrapped by GetFactory.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:ProductProxy"].ToString();   

        public ProductProxy(bool isNetCore = false, int maxReceivedMessageSize = int.MaxValue)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;                       
        }

        public async Task<ProductErp> Get(Guid id)
        {
            // Null until GetFactory succeeds, so the finally block aborts only a factory that
            // exists.
            ChannelFactory<IProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return result;
            }
            catch(Exception ex)
            {
                // Remote faults, timeouts and setup errors all get this message. A GetFactory
                // failure is wrapped twice, once there and once here.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                // Aborts after Close on success, and aborts the unclosed factory after any
                // failure.
                channelFactory?.Abort();
            }
        }

        /// <summary>
        /// Returns the items alone, while GetListPaging below returns them inside a DataResult from
        /// the service. Page and size are passed through without checks.
        /// </summary>
        public async Task<IEnumerable<ProductErp>> GetList(int page, int size)
        {
            ChannelFactory<IProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().GetList(page, size);
                channelFactory.Close();
                return result;
            }
            catch(Exception ex) 
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        /// <summary>
        /// Returns the service's result as raw XElement nodes, without mapping them to ProductErp.
        /// Its reply size is bounded by the binding limits set in GetFactory.
        /// </summary>
        public async Task<List<XElement>> GetListXML(int page, int size)
        {
            ChannelFactory<IProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().GetListXML(page, size);
                channelFactory.Close();
                return result;
            }
            catch(Exception ex) 
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }
        

        /// <summary>
        /// Same arguments as GetList, but the service result is wrapped in DataResult; this proxy
        /// does not inspect or change it.
        /// </summary>
        public async Task<DataResult<ProductErp>> GetListPaging(int page, int size)
        {
            ChannelFactory<IProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().GetListPaging(page, size);
                channelFactory.Close();
                return result;
            }
            catch(Exception ex) 
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        /// <summary>
        /// Passes page, size and id to the service's GetListParent.
        /// </summary>
        public async Task<DataResult<ProductErp>> GetListParent(int page, int size,Guid id)
        {
            ChannelFactory<IProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().GetListParent(page, size,id);
                channelFactory.Close();
                return result;
            }
            catch(Exception ex) 
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        /// <summary>
        /// Same shape and arguments as GetListParent, but calls the service's GetListParentOption2.
        /// </summary>
        public async Task<DataResult<ProductErp>> GetListParentOption2(int page, int size,Guid id)
        {
            ChannelFactory<IProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().GetListParentOption2(page, size,id);
                channelFactory.Close();
                return result;
            }
            catch(Exception ex) 
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }
        /// <summary>
        /// This overload shares its name with the three-argument GetListParent, but it calls the
        /// service's GetListParent2. It passes id, id3 and id2 in that order, so the argument order
        /// must match that operation.
        /// </summary>
        public async Task<DataResult<ProductErp>> GetListParent(int page, int size,Guid id, Guid id3, string id2)
        {
            ChannelFactory<IProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().GetListParent2(page, size, id, id3, id2);
                channelFactory.Close();
                return result;
            }
            catch(Exception ex) 
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }
        

        /// <summary>
        /// Returns the object the service sends back, which can differ from the one passed in.
        /// </summary>
        public async Task<ProductErp> Add(ProductErp contract)
        {
            ChannelFactory<IProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex) {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        /// <summary>
        /// Sends the whole XElement list to the service in one call, with no splitting or checks
        /// here.
        /// </summary>
        public async Task CargueArchivo(List<XElement> xmlElements)
        {
            ChannelFactory<IProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().CargueArchivo(xmlElements);
                channelFactory.Close();
            }
            catch (Exception ex) {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        /// <summary>
        /// Forwards Token and OverWrite unchanged. All work happens on the service side, so only
        /// the call's success or failure shows up here.
        /// </summary>
        public async Task InsertXLS(Guid Token,bool OverWrite)
        {
            ChannelFactory<IProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().InsertXLS(Token,OverWrite);
                channelFactory.Close();
            }
            catch (Exception ex) {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        /// <summary>
        /// GetFactory runs inside the Task.Run lambda, so its failures also reach the catch below,
        /// wrapped a second time. The inner finally always aborts the factory, whether or not Close
        /// ran.
        /// </summary>
        public async Task Update(ProductErp contract)
        {
            try 
            {
                // The remote Update is awaited, so its faults reach the catch and the factory is
                // closed once the update has finished.
                await Task.Run(async () =>
                {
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
                });                
            }
            catch (Exception ex) {
                throw new Exception("The configuration of en point has problem", ex);
            }
        }
        
        /// <summary>
        /// Built the same way as Update: a factory inside Task.Run, Close on success, Abort in
        /// finally, and every failure rethrown under the configuration message.
        /// </summary>
        public async Task Delete(ProductErp contract)
        { 
            try
            {
                // As in Update, the remote Delete is awaited and its errors are wrapped.
                await Task.Run(async () =>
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
                });                
            }
            catch (Exception ex) {
                throw new Exception("The configuration of en point has problem", ex);
            }
        }

        /// <summary>
        /// Returns a new factory on each call. The IsNetCore branch needs EndPointService and uses
        /// the larger buffers and longer timeout set below; the other branch needs a client
        /// endpoint section named by GetNameEndPoint.
        /// </summary>
        private ChannelFactory<IProduct> GetFactory() 
        {
            try
            {
                if (IsNetCore) 
                {
                    // The buffer follows MaxReceivedMessageSize, as buffered transfer requires, and
                    // the 30-minute send timeout allows bulk loads and big XML lists on the .NET Core
                    // path. The named configuration path relies on its own settings instead.
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = MaxReceivedMessageSize,
                        SendTimeout = TimeSpan.Parse("00:30:00"),
                        MaxBufferPoolSize = int.MaxValue,
                        MaxBufferSize = MaxReceivedMessageSize
                    };
                    // The binding's security mode is None, so the address given in EndPointService
                    // must use an http scheme.
                    return new ChannelFactory<IProduct>(binding, new EndpointAddress(EndPointService));
                }

                // Everything about this endpoint, including its limits and timeouts, comes from
                // the configuration section. MaxReceivedMessageSize plays no part here.
                return new ChannelFactory<IProduct>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

    }

}
