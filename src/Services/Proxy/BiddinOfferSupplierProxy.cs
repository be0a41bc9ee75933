/*
 * Forwards each BiddinOfferSupplier operation to a remote WCF service through the
 * IBiddinOfferSupplier contract. Every public method follows the same path: GetFactory builds a
 * new ChannelFactory, a channel is created and one operation awaited, the factory is closed on
 * success, and the finally block aborts it on every exit. No factory or channel outlives a single
 * call, so the only shared state is the configuration held in the properties, which GetFactory
 * reads anew each time. Every public method rethrows a failure as a plain Exception whose
 * InnerException holds the cause.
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
    public class BiddinOfferSupplierProxy
    {
        /// <summary>
        /// isNetCore chooses the binding path in GetFactory and can only be set here, because the
        /// property setter is private. The size limit, 1000000 bytes by default, is used only on
        /// that path. EndPointService is not set here and must be assigned before the first call
        /// when isNetCore is true.
        /// </summary>
        public BiddinOfferSupplierProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<BiddinOfferSupplier<Guid>> Get(Guid id)
        {
            // Declared outside the try so the finally block can reach it. It stays null when
            // GetFactory throws, which is why Abort uses the null-conditional operator.
            ChannelFactory<IBiddinOfferSupplier> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().Get(id);
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                // Wraps every failure, whether from building the factory or from the remote call,
                // in one Exception. GetFactory has already wrapped its own failures, so a
                // configuration error arrives wrapped twice, with the original two levels down.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Runs on every exit. On success the factory has just been closed; on failure this
                // tears it down without a graceful close.
                factory?.Abort();
            }
        }

        public async Task<IEnumerable<BiddinOfferSupplier<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IBiddinOfferSupplier> factory = null;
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
        /// Uses the same per-call pattern as Get and forwards to the contract's
        /// GetListParentOption2 operation, with id as the third argument.
        /// </summary>
        public async Task<DataResult<BiddinOfferSupplier<Guid>>> GetListParentOption2(int page, int size, Guid id)
        {
            ChannelFactory<IBiddinOfferSupplier> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().GetListParentOption2(page, size,id);
                factory.Close();
                return result;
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

        public async Task<DataResult<BiddinOfferSupplier<Guid>>> GetListParent(int page, int size, Guid id)
        {
            ChannelFactory<IBiddinOfferSupplier> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().GetListParent(page, size, id);
                factory.Close();
                return result;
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
        /// This overload keeps the GetListParent name for callers but invokes the contract's
        /// separate GetListParent2 operation, passing id, id3 and id2 in that order.
        /// </summary>
        public async Task<DataResult<BiddinOfferSupplier<Guid>>> GetListParent(int page, int size, Guid id, Guid id3, string id2)
        {
            ChannelFactory<IBiddinOfferSupplier> factory = null;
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

        /// <summary>
        /// Returns the object the service sends back, not the contract argument passed in.
        /// </summary>
        public async Task<BiddinOfferSupplier<Guid>> Add(BiddinOfferSupplier<Guid> contract)
        {
            ChannelFactory<IBiddinOfferSupplier> factory = null;
            try
            {

            factory = GetFactory();
            var result = await factory.CreateChannel().Add(contract);
            // Close runs only on success; on failure the factory is aborted and the exception is
            // wrapped.
            factory.Close();
            return result;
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
        /// No result comes back, so only an exception signals failure to the caller.
        /// </summary>
        public async Task Update(BiddinOfferSupplier<Guid> contract)
        {
            ChannelFactory<IBiddinOfferSupplier> factory = null;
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

        public async Task Delete(BiddinOfferSupplier<Guid> contract)
        {
            ChannelFactory<IBiddinOfferSupplier> factory = null;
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
        /// Builds a new factory on each call. When IsNetCore is true, it uses a BasicHttpBinding
        /// limited by MaxReceivedMessageSize and the address in EndPointService. Otherwise it loads
        /// a named client endpoint from the application configuration, so the binding, address and
        /// size limits come from that configuration instead.
        /// </summary>
        private ChannelFactory<IBiddinOfferSupplier> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // BasicHttpSecurityMode.None applies no transport or message security.
                    // MaxReceivedMessageSize here caps the size of each reply this client will
                    // accept.
                    var basicBinding = new BasicHttpBinding(BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = MaxReceivedMessageSize
                    };

                    return new ChannelFactory<IBiddinOfferSupplier>(
                        basicBinding,
                        new EndpointAddress(EndPointService));
                }
                else
                    return new ChannelFactory<IBiddinOfferSupplier>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                // Any construction failure, including a missing appSettings entry, is wrapped here
                // before the calling method wraps it again.
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Sends page, size, the XML elements and the identifier in one request and returns the
        /// service's DataResult unchanged.
        /// </summary>
        public async Task<DataResult<BiddinOfferSupplier<Guid>>> CargueArchivo(int page, int size, List<XElement> xmlElements, Guid identifier)
        {
            ChannelFactory<IBiddinOfferSupplier> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().CargueArchivo(page, size, xmlElements, identifier);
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
        public async Task InsertXLS(Guid Token, bool OverWrite)
        {
            ChannelFactory<IBiddinOfferSupplier> factory = null;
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
        /// Read from appSettings on each access. A missing key yields null, so ToString throws a
        /// NullReferenceException, which GetFactory then wraps.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:BiddinOfferSupplierProxy"].ToString();
    }
}
