/*
 * Acts as a per-call WCF client for IBiddingWorkData. Each method builds a fresh ChannelFactory
 * through GetFactory, awaits one operation on a new channel, closes the factory on success and
 * aborts it in finally. Get, GetList, both GetListParent overloads and Delete wrap any failure in
 * a plain Exception. Add and Update create the factory before their try and let errors from the
 * call propagate unwrapped.
 */
using Galsavel.Milefen.Core.Contracts.Bidding.Services;
using Galsavel.Milefen.Core.Domain.Bidding;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Services.Proxy
{
    public class BiddingWorkDataProxy
    {
        /// <summary>
        /// IsNetCore can only be set here. MaxReceivedMessageSize, 1000000 by default, applies only
        /// when it is true, and so does the requirement to set EndPointService before the first
        /// call.
        /// </summary>
        public BiddingWorkDataProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<BiddingWorkData<Guid>> Get(Guid id)
        {
            // Null until GetFactory succeeds, so the null-conditional Abort in finally handles a
            // factory that was never created.
            ChannelFactory<IBiddingWorkData> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().Get(id);
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<IEnumerable<BiddingWorkData<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IBiddingWorkData> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().GetList(page, size);
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        /// <summary>
        /// The id argument travels as the third parameter of the contract's GetListParent.
        /// Construction and call errors are wrapped alike.
        /// </summary>
        public async Task<DataResult<BiddingWorkData<Guid>>> GetListParent(int page, int size, Guid id)
        {
            ChannelFactory<IBiddingWorkData> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().GetListParent(page, size,id);
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        /// <summary>
        /// Routes to the contract's GetListParent2 operation while callers keep the GetListParent
        /// name.
        /// </summary>
        public async Task<DataResult<BiddingWorkData<Guid>>> GetListParent(int page, int size, Guid id, Guid id3, string id2)
        {
            ChannelFactory<IBiddingWorkData> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().GetListParent2(page, size, id, id3,id2);
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<BiddingWorkData<Guid>> Add(BiddingWorkData<Guid> contract)
        {
            // Created outside the try, so a GetFactory exception leaves without Abort and keeps
            // only GetFactory's single wrapper.
            ChannelFactory<IBiddingWorkData> factory = GetFactory();
            try
            {
                var result = await factory.CreateChannel().Add(contract);
                factory.Close();
                return result;
            }
            finally
            {
                factory.Abort();
            }
        }

        public async Task Update(BiddingWorkData<Guid> contract)
        {
            // Follows the same pattern as Add: errors from the Update call are not wrapped and
            // reach the caller after Abort.
            ChannelFactory<IBiddingWorkData> factory = GetFactory();
            try
            {
                await factory.CreateChannel().Update(contract);
                factory.Close();
            }
            finally
            {
                factory.Abort();
            }
        }

        public async Task Delete(BiddingWorkData<Guid> contract)
        {
            // Unlike Add and Update here, Delete creates the factory inside the try, so every
            // failure, including configuration errors, is wrapped.
            ChannelFactory<IBiddingWorkData> factory = null;
            try
            { 
        factory = GetFactory();
            await factory.CreateChannel().Delete(contract);
            factory.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }
        /// <summary>
        /// Returns a new factory each time. It uses either the unsecured BasicHttpBinding with
        /// EndPointService and MaxReceivedMessageSize, or the configuration endpoint named in
        /// appSettings.
        /// </summary>
        private ChannelFactory<IBiddingWorkData> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var basicBinding = new BasicHttpBinding(BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = MaxReceivedMessageSize
                    };

                    return new ChannelFactory<IBiddingWorkData>(
                        basicBinding,
                        new EndpointAddress(EndPointService));
                }
                else
                    return new ChannelFactory<IBiddingWorkData>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        private bool IsNetCore { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        public string EndPointService { get; set; }
        /// <summary>
        /// Read on each access. If the key is absent, ToString on null throws, and GetFactory wraps
        /// that error.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:BiddingWorkDataProxy"].ToString();
    }
}
