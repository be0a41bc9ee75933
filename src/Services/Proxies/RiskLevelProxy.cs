/*
 * Carries risk level reads and writes to a WCF service, with every public method building, using
 * and closing its own channel factory. GetFactory decides the transport on each call. It uses a
 * BasicHttpBinding to EndPointService when constructed with isNetCore true, and otherwise a
 * configuration endpoint whose name is read from appSettings. Get, GetList, Add and Update wrap
 * every error in a generic Exception and abort the factory in finally. Delete lets the service's
 * own exception through.
 */
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Services.Proxies
{
    public class RiskLevelProxy
    {
        /// <summary>
        /// The default of 1000000 bytes applies only to the code-built binding. Replies larger than
        /// that limit fail on the isNetCore path.
        /// </summary>
        public RiskLevelProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<RiskLevel<Guid>> Get(Guid id)
        {
            ChannelFactory<IRiskLevel> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // Close is reached only on success; a failed call's factory is aborted and
                // the error wrapped.
                var result = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                // The wrapper hides the original exception type, so callers must inspect
                // InnerException to distinguish a service fault from a configuration error.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // This runs whether the call succeeded or failed. The null-conditional guards
                // against GetFactory throwing before assignment.
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<RiskLevel<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IRiskLevel> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // Each page request opens a new factory, so paging through many pages repeats the
                // setup cost every time.
                var result = await channelFactory.CreateChannel().GetList(page, size);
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

        public async Task<RiskLevel<Guid>> Add(RiskLevel<Guid> contract)
        {
            ChannelFactory<IRiskLevel> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Add(contract);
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

        public async Task Update(RiskLevel<Guid> contract)
        {
            ChannelFactory<IRiskLevel> channelFactory = null;
            try
            {
                // There is no using block; the finally block aborts the factory when Update throws.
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
        public async Task Delete(RiskLevel<Guid> contract)
        {
            // Unlike Update above, GetFactory runs outside the try. Its wrapped exception goes
            // straight to the caller, and finally is never entered.
            var channelFactory = GetFactory();
            try
            {
                await channelFactory.CreateChannel().Delete(contract);
                channelFactory.Close();
            }
            finally
            {
                // channelFactory cannot be null here, because GetFactory either returned a factory
                // or threw before the try.
                channelFactory.Abort();
            }
        }
        private ChannelFactory<IRiskLevel> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding();
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    // EndPointService must already hold an absolute URI; a null or malformed value
                    // makes EndpointAddress throw, and the error is wrapped below.
                    return new ChannelFactory<IRiskLevel>(binding, new EndpointAddress(EndPointService));
                }
                return new ChannelFactory<IRiskLevel>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        private bool IsNetCore { get; set; }
        public string EndPointService { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// This is read from appSettings on each factory build, so the key must exist even when
        /// only the configured endpoint path is used.
        /// </summary>
        private string GetNameEndPoint => System.Configuration.ConfigurationManager.AppSettings["AppServer:RiskLevelProxy"].ToString();
    }
}
