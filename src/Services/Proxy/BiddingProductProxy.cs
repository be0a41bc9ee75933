/*
 * Forwards bidding-product operations to a remote IBiddingProduct service over WCF, building a
 * fresh ChannelFactory for every call through GetFactory. Most methods await one remote operation,
 * close the factory on success and abort it in finally. Delete, CheckPublish and SetCancelProducts
 * instead scope the factory in a using block. Endpoint selection follows the same two paths as the
 * customer proxy: a code-built BasicHttpBinding toward EndPointService when IsNetCore is set, or
 * the configuration named by the AppServer:BiddingProductProxy setting. Errors are wrapped in an
 * Exception carrying the cause, except in Add and Update, which have no catch.
 */
using Galsavel.Milefen.Core.Contracts.Bidding.Services;
using Galsavel.Milefen.Core.Domain.Bidding;
using Galsavel.Standard.Data;
using System; 
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.Xml.Linq;

namespace Galsavel.Milefen.Services.Proxy
{

    public class BiddingProductProxy
    {
        /// <summary>
        /// The default size limit is 1,000,000 bytes and is used only by the IsNetCore binding.
        /// EndPointService must be assigned separately before any call on that path.
        /// </summary>
        public BiddingProductProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        #region Query methods
        public async System.Threading.Tasks.Task<BiddingProduct<Guid>> Get(Guid id)
        {
            // Null until GetFactory succeeds; the null check in finally covers the case where it
            // threw.
            ChannelFactory<IBiddingProduct> biddingFactory = null;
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
                // The message is the same for any failure. The cause sits in InnerException,
                // nested twice when GetFactory itself failed.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                biddingFactory?.Abort();
            }
        }
        public async System.Threading.Tasks.Task<IEnumerable<BiddingProduct<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IBiddingProduct> biddingFactory = null;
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

        public async System.Threading.Tasks.Task<DataResult<BiddingProduct<Guid>>> GetListParent(int page, int size, Guid id)
        {
            ChannelFactory<IBiddingProduct> biddingFactory = null;
            try
            {
                biddingFactory = GetFactory();
                var channel = biddingFactory.CreateChannel();
                // page, size and id pass through unchecked.
                var result = await channel.GetListParent(page, size, id);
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
        /// Same name as the three-argument overload, but it calls GetListParent2, passing id, id3
        /// and id2 in order.
        /// </summary>
        public async System.Threading.Tasks.Task<DataResult<BiddingProduct<Guid>>> GetListParent(int page, int size, Guid id, Guid id3, string id2)
        {
            ChannelFactory<IBiddingProduct> biddingFactory = null;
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
        #endregion

        #region Command methods
        public async System.Threading.Tasks.Task<BiddingProduct<Guid>> Add(BiddingProduct<Guid> contract)
        {
            // Created outside the try, so a GetFactory failure propagates as GetFactory's wrapped
            // Exception with no abort needed. With no catch, remote errors reach the caller
            // unwrapped.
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

        public async System.Threading.Tasks.Task Update(BiddingProduct<Guid> contract)
        {
            // Follows the Add pattern: there is no catch, and Abort runs in finally both after
            // Close and after a failure.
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


        public async System.Threading.Tasks.Task Delete(BiddingProduct<Guid> contract)
        {
            try
            {
                // The using block disposes the factory when the block ends, both after the
                // explicit Close on success and when the call throws. There is no separate Abort
                // here.
                using (ChannelFactory<IBiddingProduct> cf = GetFactory())
                {
                    var channel = cf.CreateChannel();
                    await channel.Delete(contract);
                    cf.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
        }
        #endregion

        #region Utils
        /// <summary>
        /// Each call yields a new factory, so nothing is cached between operations. The IsNetCore
        /// branch uses a binding with no security and the current MaxReceivedMessageSize; the other
        /// branch takes binding and address from the named endpoint configuration.
        /// </summary>
        private ChannelFactory<IBiddingProduct> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var bind = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    bind.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IBiddingProduct>(bind, new EndpointAddress(EndPointService));
                }
                else
                {
                    return new ChannelFactory<IBiddingProduct>(GetNameEndPoint);
                }
            }
            catch (Exception ex)
            {
                // Among other errors, this wraps the NullReferenceException raised when the app
                // setting is missing, since ToString runs on the null that AppSettings returns.
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Unlike the customer version, this upload also pages. page, size and identifier go with
        /// the XElement list, and the service's DataResult is returned as is.
        /// </summary>
        public async System.Threading.Tasks.Task<DataResult<BiddingProduct<Guid>>> CargueArchivo(int page, int size, List<XElement> xmlElements, Guid identifier)
        {
            ChannelFactory<IBiddingProduct> biddingFactory = null;
            try
            {
                biddingFactory = GetFactory();

                var channel = biddingFactory.CreateChannel();
                var result = await channel.CargueArchivo(page, size, xmlElements, identifier);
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

        public async System.Threading.Tasks.Task InsertXLS(Guid Token, bool OverWrite)
        {
            ChannelFactory<IBiddingProduct> biddingFactory = null;
            try
            {
                biddingFactory = GetFactory();

                var channel = biddingFactory.CreateChannel();
                await channel.InsertXLS(Token, OverWrite);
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



        async public System.Threading.Tasks.Task<List<BiddingCheckProducts>> CheckPublish(List<BiddingProduct<Guid>> list, Guid UserIdentifier)
        {
            try
            {
                // Return await keeps the using scope open until the remote result arrives, so the
                // factory is disposed only after CheckPublish completes. No Close precedes the
                // dispose.
                using (ChannelFactory<IBiddingProduct> cf = GetFactory())
                {
                    var channel = cf.CreateChannel();
                    return await channel.CheckPublish(list, UserIdentifier);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
        }

        public async System.Threading.Tasks.Task SetCancelProducts(Guid Product, Guid Contract)
        {
            try
            {
                // Disposal at the end of the block is the only shutdown; there is no Close or
                // Abort call.
                using (ChannelFactory<IBiddingProduct> cf = GetFactory())
                {
                    var channel = cf.CreateChannel();
                    await channel.SetCancelProducts(Product, Contract);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set only in the constructor; it selects the GetFactory branch.
        /// </summary>
        private bool IsNetCore { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        public string EndPointService { get; set; }
        /// <summary>
        /// The endpoint configuration name, read from the AppServer:BiddingProductProxy setting on
        /// every GetFactory call.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:BiddingProductProxy"].ToString();
        #endregion
    }
}
