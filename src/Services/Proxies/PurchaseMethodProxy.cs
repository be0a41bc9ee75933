/*
 * Talks to a remote purchase-method service over WCF: fetch by id, page through records, add,
 * update and delete. Each public method asks GetFactory for a fresh ChannelFactory, creates a
 * channel, awaits one service operation, then closes the factory, and a finally block aborts it
 * whatever the outcome. GetFactory either builds a BasicHttpBinding aimed at EndPointService or
 * opens a client endpoint whose configuration name is read from app settings, depending on the
 * flag given to the constructor. When the flag is true, EndPointService has to be set before
 * calling.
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
    public class PurchaseMethodProxy
    {
       

        #region Properties
        /// <summary>
        /// Chosen at construction and read only by GetFactory.
        /// </summary>
        private bool IsNetCore { get; set; }

        /// <summary>
        /// Only consulted when IsNetCore is true; if it is null, creating the EndpointAddress fails
        /// and the error is wrapped.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Takes effect only on the code-built binding; the configured endpoint uses its own
        /// configured limit.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        #endregion

        

        private string GetNameEndPoint
        {
            get
            {
                // Looks up the endpoint configuration name. An absent key gives null, and ToString
                // throws a NullReferenceException that GetFactory wraps.
                return ConfigurationManager.AppSettings["AppServer:PurchaseMethodProxy"].ToString();
            }
        }

        public PurchaseMethodProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }


        public async Task<PurchaseMethod<Guid>> Get(Guid id)
        {
            ChannelFactory<IPurchaseMethod> channelFactory = null;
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
                // Replaces the original exception type with Exception and keeps the cause in
                // InnerException. A GetFactory failure is wrapped twice.
                throw new Exception("The configuration of en point has problem ", e);
            }
            finally
            {
                channelFactory?.Abort();
            }

        }

        public async Task<IEnumerable<PurchaseMethod<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IPurchaseMethod> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // page and size are not validated before being sent.
                var result = await channelFactory.CreateChannel().GetList(page, size);
                channelFactory.Close();
                return result;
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

        public async Task<PurchaseMethod<Guid>> Add(PurchaseMethod<Guid> contract)
        {
            ChannelFactory<IPurchaseMethod> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return result;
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

        public async Task Update(PurchaseMethod<Guid> contract)
        {
            ChannelFactory<IPurchaseMethod> channelFactory = null;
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
        /// GetFactory is called outside the try, so its wrapped error propagates directly. There is
        /// no catch, so failures from the service call keep their original type.
        /// </summary>
        public async Task Delete(PurchaseMethod<Guid> contract)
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

        private ChannelFactory<IPurchaseMethod> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    // With the default of 1000000, any response larger than about one megabyte
                    // fails on this path.
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IPurchaseMethod>(binding, new EndpointAddress(EndPointService));
                }
                // The name must match a client endpoint section in configuration, or the
                // constructor throws and the catch below wraps it.
                return new ChannelFactory<IPurchaseMethod>(GetNameEndPoint);
            }
            catch (Exception e)
            {
                throw new Exception("The configuration of en point has problem ", e);
            }

        }
    }
}
