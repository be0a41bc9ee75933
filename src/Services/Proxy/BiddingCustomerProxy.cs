/*
 * Forwards bidding-customer operations to a remote IBiddingCustomer service over WCF, using one
 * ChannelFactory per call. Each public method asks GetFactory for a new factory, opens a channel,
 * awaits one remote operation, closes the factory on success and calls Abort in finally.
 * GetFactory chooses between two endpoints: a code-built BasicHttpBinding aimed at EndPointService
 * when IsNetCore is set, or a named endpoint read from application settings otherwise. No factory
 * or channel outlives a call, so the only state shared across calls is the three properties.
 * Failures surface as an Exception wrapping the cause, except in Add, which lets them through as
 * thrown.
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

    public class BiddingCustomerProxy
    {
        /// <summary>
        /// Both values only feed GetFactory, and maxReceivedMessageSize (1,000,000 bytes by
        /// default) applies only to the IsNetCore binding. EndPointService is not set here, so with
        /// isNetCore true the caller must assign it before the first call.
        /// </summary>
        public BiddingCustomerProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        #region Query methods
        public async System.Threading.Tasks.Task<BiddingCustomer<Guid>> Get(Guid id)
        {
            // Declared null outside the try so the finally block can see it. The null-conditional
            // Abort covers a GetFactory failure, when nothing was assigned.
            ChannelFactory<IBiddingCustomer> customerFactory = null;
            try
            {
                customerFactory = GetFactory();
                var channel = customerFactory.CreateChannel();
                var result = await channel.Get(id);
                // Close is reached only when the remote call succeeds. If the call throws, the
                // finally block aborts the factory and the catch wraps the error.
                customerFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                // Every failure gets this same message, whether it comes from GetFactory, the
                // remote call or Close, so the actual cause is only in InnerException. A factory
                // error arrives wrapped twice: GetFactory wraps it, then this catch wraps that.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Runs on every path, including after a successful Close, so each call ends with
                // the factory aborted.
                customerFactory?.Abort();
            }
        }
        public async System.Threading.Tasks.Task<IEnumerable<BiddingCustomer<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IBiddingCustomer> customerFactory = null;
            try
            {
                customerFactory = GetFactory();
                var channel = customerFactory.CreateChannel();
                // ConfigureAwait(true) resumes on the captured context, the same as a plain await.
                var result = await channel.GetList(page, size).ConfigureAwait(true);
                customerFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                customerFactory?.Abort();
            }
        }

        public async System.Threading.Tasks.Task<DataResult<BiddingCustomer<Guid>>> GetListParent(int page, int size, Guid identifer)
        {
            ChannelFactory<IBiddingCustomer> customerFactory = null;
            try
            {
                customerFactory = GetFactory();
                var channel = customerFactory.CreateChannel();
                // page, size and identifer are passed through without checks, so their base and
                // limits are whatever the service accepts.
                var result = await channel.GetListParent(page, size, identifer);
                customerFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                customerFactory?.Abort();
            }
        }
        public async System.Threading.Tasks.Task<DataResult<BiddingCustomer<Guid>>> GetListParentOption2(int page, int size, Guid identifer)
        {
            ChannelFactory<IBiddingCustomer> customerFactory = null;
            try
            {
                customerFactory = GetFactory();
                var channel = customerFactory.CreateChannel();
                var result = await channel.GetListParentOption2(page, size, identifer);
                customerFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                customerFactory?.Abort();
            }
        }

        /// <summary>
        /// Overloads GetListParent by arity but calls the service's GetListParent2, passing id, id3
        /// and id2 in that order.
        /// </summary>
        public async System.Threading.Tasks.Task<DataResult<BiddingCustomer<Guid>>> GetListParent(int page, int size, Guid id, Guid id3, string id2)
        {
            ChannelFactory<IBiddingCustomer> customerFactory = null;
            try
            {
                customerFactory = GetFactory();
                var channel = customerFactory.CreateChannel();
                var result = await channel.GetListParent2(page, size, id, id3, id2);
                customerFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                customerFactory?.Abort();
            }
        }
        #endregion

        #region Command methods
        public async System.Threading.Tasks.Task<BiddingCustomer<Guid>> Add(BiddingCustomer<Guid> contract)
        {
            // Unlike the other methods, GetFactory runs before the try and there is no catch. A
            // factory error leaves nothing to abort, and remote errors reach the caller as thrown,
            // not wrapped.
            var customerFactory = GetFactory();
            try
            {
                var channel = customerFactory.CreateChannel();
                var result = await channel.Add(contract);
                customerFactory.Close();
                return result;
            }
            finally
            {
                customerFactory.Abort();
            }
        }

        public async System.Threading.Tasks.Task Update(BiddingCustomer<Guid> contract)
        {
            ChannelFactory<IBiddingCustomer> customerFactory = null;
            try
            {
                customerFactory = GetFactory();
                var channel = customerFactory.CreateChannel();
                await channel.Update(contract);
                customerFactory.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                customerFactory?.Abort();
            }
        }


        public async System.Threading.Tasks.Task Delete(BiddingCustomer<Guid> contract)
        {
            ChannelFactory<IBiddingCustomer> customerFactory = null;
            try
            {
                customerFactory = GetFactory();
                var channel = customerFactory.CreateChannel();
                await channel.Delete(contract);
                customerFactory.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                customerFactory?.Abort();
            }
        }
        #endregion

        #region Utils
        /// <summary>
        /// Builds a new factory on each call, so property changes made between calls take effect on
        /// the next one. With IsNetCore the binding has no transport security and uses
        /// MaxReceivedMessageSize; otherwise the binding, size limit and address all come from the
        /// endpoint configuration named by GetNameEndPoint.
        /// </summary>
        private ChannelFactory<IBiddingCustomer> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var bind = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    bind.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IBiddingCustomer>(bind, new EndpointAddress(EndPointService));
                }
                else
                {
                    return new ChannelFactory<IBiddingCustomer>(GetNameEndPoint);
                }
            }
            catch (Exception ex)
            {
                // Example: if the AppServer:BiddingCustomerProxy setting is missing, AppSettings
                // yields null and ToString throws NullReferenceException. This catch wraps it, and
                // the calling method's catch wraps it again.
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        public async System.Threading.Tasks.Task CargueArchivo(List<XElement> xmlElements)
        {
            ChannelFactory<IBiddingCustomer> customerFactory = null;
            try
            {
                customerFactory = GetFactory();

                var channel = customerFactory.CreateChannel();
                // The list is sent as given; no size or content check happens on this side.
                await channel.CargueArchivo(xmlElements);
                customerFactory.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                customerFactory?.Abort();
            }
        }

        public async System.Threading.Tasks.Task InsertXLS(Guid Token, bool OverWrite)
        {
            ChannelFactory<IBiddingCustomer> customerFactory = null;
            try
            {
                customerFactory = GetFactory();

                var channel = customerFactory.CreateChannel();
                // Sends only Token and OverWrite; no other data accompanies them from this side.
                await channel.InsertXLS(Token, OverWrite);
                customerFactory.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                customerFactory?.Abort();
            }
        }


        #region Properties
        /// <summary>
        /// Set only in the constructor; it picks which GetFactory branch runs.
        /// </summary>
        private bool IsNetCore { get; set; }
        /// <summary>
        /// Used only when IsNetCore is true, and read again on every call.
        /// </summary>
        public string EndPointService { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// Names an endpoint configuration, not an address, and is read fresh on each GetFactory
        /// call.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:BiddingCustomerProxy"].ToString();
        #endregion
        #endregion
    }
}
