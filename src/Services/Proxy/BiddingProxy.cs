/*
 * Forwards bidding operations to a remote IBidding service over WCF, creating one ChannelFactory
 * per call via GetFactory and discarding it afterwards. Each method opens a channel, awaits a
 * single operation, closes the factory on success and aborts it in finally. GetFactory uses a
 * code-built BasicHttpBinding toward EndPointService when IsNetCore is set, or the endpoint
 * configuration named by the AppServer:BiddingProxy setting. Failures come back as an Exception
 * wrapping the cause, except in Add and Update, which have no catch.
 */
using Galsavel.Milefen.Core.Contracts.Bidding.Services;
using Galsavel.Milefen.Core.Domain.Bidding;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;

namespace Galsavel.Milefen.Services.Proxy
{
    public class BiddingProxy
    {
        /// <summary>
        /// The default limit here is 100,000,000 bytes, a hundred times the product and customer
        /// proxies' default, and it affects only the IsNetCore binding.
        /// </summary>
        public BiddingProxy(bool isNetCore = false, int maxReceivedMessageSize = 100000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;            
        }
        #region Query methods
        public async System.Threading.Tasks.Task<Bidding<Guid>> Get(Guid id)
        {
            // Kept null until GetFactory returns, so that finally can skip Abort when the factory
            // was never built.
            ChannelFactory<IBidding> biddingFactory = null;
            try
            {
                biddingFactory = GetFactory();
                var channel = biddingFactory.CreateChannel();
                var result = await channel.Get(id);
                biddingFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                // Whatever failed, the message is the same. Inspect InnerException, which holds
                // GetFactory's own wrapper when the factory could not be built.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Runs on both paths, so the factory is aborted even after a successful Close.
                biddingFactory?.Abort();
            }
        }
        public async System.Threading.Tasks.Task<IEnumerable<Bidding<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IBidding> biddingFactory = null;
            try
            {
                biddingFactory = GetFactory();
                var channel = biddingFactory.CreateChannel();
                var result = await channel.GetList(page, size).ConfigureAwait(true);
                biddingFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                biddingFactory?.Abort();
            }
        }

        public async System.Threading.Tasks.Task<DataResult<Bidding<Guid>>> GetListParent(int page, int size, Guid identifer)
        {
            ChannelFactory<IBidding> biddingFactory = null;
            try
            {
                biddingFactory = GetFactory();
                var channel = biddingFactory.CreateChannel();
                var result = await channel.GetListParent(page, size, identifer);
                biddingFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                biddingFactory?.Abort();
            }
        }

        public async System.Threading.Tasks.Task<DataResult<Bidding<Guid>>> GetListPaging(int page, int size)
        {
            ChannelFactory<IBidding> biddingFactory = null;
            try
            {
                biddingFactory = GetFactory();
                var channel = biddingFactory.CreateChannel();
                // Unlike GetList, this returns the service's DataResult wrapper rather than a bare
                // sequence, with the same page and size passed through.
                var result = await channel.GetListPaging(page, size);
                biddingFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                biddingFactory?.Abort();
            }
        }

        /// <summary>
        /// Overload of GetListParent that calls GetListParent2, forwarding id, id3 and id2 in that
        /// order.
        /// </summary>
        public async System.Threading.Tasks.Task<DataResult<Bidding<Guid>>> GetListParent(int page, int size, Guid id, Guid id3, string id2)
        {
            ChannelFactory<IBidding> biddingFactory = null;
            try
            {
                biddingFactory = GetFactory();
                var channel = biddingFactory.CreateChannel();
                var result = await channel.GetListParent2(page, size, id, id3, id2);
                biddingFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                biddingFactory?.Abort();
            }
        }
        public async System.Threading.Tasks.Task<DataResult<Bidding<Guid>>> GetListParentOption2(int page, int size, Guid id)
        {
            ChannelFactory<IBidding> biddingFactory = null;
            try
            {
                biddingFactory = GetFactory();
                var channel = biddingFactory.CreateChannel();
                var result = await channel.GetListParentOption2(page, size, id);
                biddingFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                biddingFactory?.Abort();
            }
        }
        #endregion

        #region Command methods
        public async System.Threading.Tasks.Task<Bidding<Guid>> Add(Bidding<Guid> contract)
        {
            // Created before the try, so if GetFactory throws, its wrapped Exception propagates
            // and finally never runs. Remote errors are not wrapped here.
            var biddingFactory = GetFactory();
            try
            {
                var channel = biddingFactory.CreateChannel();
                var result = await channel.Add(contract);
                biddingFactory.Close();
                return result;
            }
            finally
            {
                biddingFactory.Abort();
            }
        }

        public async System.Threading.Tasks.Task Update(Bidding<Guid> contract)
        {
            // If the call fails, Close is skipped and the finally block aborts the factory.
            var biddingFactory = GetFactory();
            try
            {
                var channel = biddingFactory.CreateChannel();
                await channel.Update(contract);
                biddingFactory.Close();
            }
            finally
            {
                biddingFactory.Abort();
            }
        }


        public async System.Threading.Tasks.Task Delete(Bidding<Guid> contract)
        {
            ChannelFactory<IBidding> biddingFactory = null;
            try
            {
                biddingFactory = GetFactory();
                var channel = biddingFactory.CreateChannel();
                await channel.Delete(contract);
                biddingFactory.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                biddingFactory?.Abort();
            }
        }


        #endregion

        #region Utils
        /// <summary>
        /// There is no caching: every call builds a new factory, so later changes to
        /// EndPointService or MaxReceivedMessageSize apply to the next operation. The IsNetCore
        /// binding has no security; the other branch draws binding, address and limits from
        /// configuration.
        /// </summary>
        private ChannelFactory<IBidding> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var bind = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    bind.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IBidding>(bind, new EndpointAddress(EndPointService));
                }
                else
                {
                    return new ChannelFactory<IBidding>(GetNameEndPoint);
                }
            }
            catch (Exception ex)
            {
                // A missing AppServer:BiddingProxy setting reaches here as a
                // NullReferenceException from ToString on null. Where the calling method has a
                // catch, it is then wrapped a second time.
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }



        #region Properties
        private bool IsNetCore { get; set; }
        /// <summary>
        /// Must hold a valid address when IsNetCore is true, since EndpointAddress parses it in
        /// GetFactory.
        /// </summary>
        public string EndPointService { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// A configuration name, not a URI.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:BiddingProxy"].ToString();
        #endregion
        #endregion
    }
}
