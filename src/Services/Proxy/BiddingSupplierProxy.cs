/*
 * Forwards each BiddingSupplier operation to a remote WCF service through IBiddingSupplier,
 * creating a new ChannelFactory for each call. Each public method calls GetFactory, creates a
 * channel, awaits one operation, closes the factory on success and aborts it in finally, so only
 * the configuration properties persist between calls. Every method except Add catches failures and
 * rethrows them as a plain Exception with the cause as InnerException. Add lets exceptions from
 * the call through as thrown.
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
using System.Xml.Linq;

namespace Galsavel.Milefen.Services.Proxy
{
    public class BiddingSupplierProxy
    {
        /// <summary>
        /// The binding path is fixed at construction because the IsNetCore setter is private.
        /// MaxReceivedMessageSize, 1000000 bytes by default, matters only on that path. When
        /// isNetCore is true, EndPointService must be set before any call.
        /// </summary>
        public BiddingSupplierProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<BiddingSupplier<Guid>> Get(Guid id)
        {
            // Starts as null so the finally block can skip Abort when GetFactory itself throws.
            ChannelFactory<IBiddingSupplier> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().Get(id);
                // Close is reached only after a successful call; if the call throws, the factory
                // is aborted and the error is wrapped below.
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                // A failure inside GetFactory is already wrapped once, so here it gains a second
                // wrapper; the remote call's own errors are wrapped once.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<IEnumerable<BiddingSupplier<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IBiddingSupplier> factory = null;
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
        /// identifer is forwarded unchanged as the third argument of the contract's GetListParent.
        /// </summary>
        public async Task<DataResult<BiddingSupplier<Guid>>> GetListParent(int page, int size, Guid identifer)
        {
            ChannelFactory<IBiddingSupplier> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().GetListParent(page, size, identifer);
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
        /// Same shape as GetListParent, but it calls the contract's GetListParentOption2 operation.
        /// </summary>
        public async Task<DataResult<BiddingSupplier<Guid>>> GetListParentOption2(int page, int size, Guid identifer)
        {
            ChannelFactory<IBiddingSupplier> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().GetListParentOption2(page, size, identifer);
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
        /// Overloads the GetListParent name while calling the contract's distinct GetListParent2
        /// operation, with the arguments in the same order.
        /// </summary>
        public async Task<DataResult<BiddingSupplier<Guid>>> GetListParent(int page, int size, Guid id, Guid id3, string id2)
        {
            ChannelFactory<IBiddingSupplier> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().GetListParent2(page, size, id, id3, id2);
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

        public async Task<BiddingSupplier<Guid>> Add(BiddingSupplier<Guid> contract)
        {
            // GetFactory runs before the try, so its wrapped exception goes straight to the caller
            // and no Abort is attempted. Inside the finally block, factory is therefore never
            // null.
            ChannelFactory<IBiddingSupplier> factory = GetFactory();
            try
            {
                var result = await factory.CreateChannel().Add(contract);
                factory.Close();
                return result;
            }
            finally
            {
                // Because this method has no catch block, an error from the Add call reaches the
                // caller unwrapped once this Abort has run.
                factory.Abort();
            }
        }

        public async Task Update(BiddingSupplier<Guid> contract)
        {
            ChannelFactory<IBiddingSupplier> factory = null;
            try
            {
                factory = GetFactory();
                 await factory.CreateChannel().Update(contract);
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

        public async Task Delete(BiddingSupplier<Guid> contract)
        {
            ChannelFactory<IBiddingSupplier> factory = null;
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
        /// Creates a fresh factory on every call. The IsNetCore path combines an unsecured
        /// BasicHttpBinding, sized by MaxReceivedMessageSize, with the EndPointService address. The
        /// other path opens the client endpoint named by the appSettings value, taking its binding
        /// and limits from configuration.
        /// </summary>
        private ChannelFactory<IBiddingSupplier> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var basicBinding = new BasicHttpBinding(BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = MaxReceivedMessageSize
                    };

                    return new ChannelFactory<IBiddingSupplier>(
                        basicBinding,
                        new EndpointAddress(EndPointService));
                }
                else
                    return new ChannelFactory<IBiddingSupplier>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// This version sends only the XML elements and returns no data, so completion without an
        /// exception is the only success signal.
        /// </summary>
        public async Task CargueArchivo(List<XElement> xmlElements)
        {
            ChannelFactory<IBiddingSupplier> factory = null;
            try
            {
                factory = GetFactory();
                await factory.CreateChannel().CargueArchivo(xmlElements);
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
        /// Passes Token and OverWrite to the contract's InsertXLS unchanged and completes when the
        /// service call does.
        /// </summary>
        public async Task InsertXLS(Guid Token, bool OverWrite)
        {
            ChannelFactory<IBiddingSupplier> factory = null;
            try
            {
                factory = GetFactory();
                await factory.CreateChannel().InsertXLS(Token, OverWrite);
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

        private bool IsNetCore { get; set; }
        public string EndPointService { get; set; }
        public int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// A missing appSettings key makes ToString throw a NullReferenceException, which
        /// GetFactory then wraps as a configuration failure.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:BiddingSupplierProxy"].ToString();
    }
}
