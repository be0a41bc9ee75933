/*
 * Calls a remote corporate-sector service over WCF to get one record by id, get a page of records,
 * add, update and delete. Each public method builds a new ChannelFactory through GetFactory,
 * creates one channel, awaits a single service call, then closes the factory on success and aborts
 * it in a finally block. The constructor fixes how the endpoint is chosen: with isNetCore the
 * binding is built in code from EndPointService and MaxReceivedMessageSize, otherwise a named
 * endpoint from configuration is used. No factory outlives a call, so an instance holds only
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;

namespace Galsavel.Milefen.Services.Proxies
{
    public class CorporateSectorProxy
    {
        /// <summary>
        /// Both values are stored in private properties, so the endpoint mode and the size limit
        /// are fixed for the life of the instance. The size, 1000000 bytes by default, is used only
        /// by the binding built in code.
        /// </summary>
        public CorporateSectorProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// Any failure, whether from GetFactory or from the service call, reaches the caller as an
        /// Exception with a fixed message and the cause in InnerException. A GetFactory failure is
        /// wrapped twice, because GetFactory already wraps it once.
        /// </summary>
        public async Task<CorporateSector<Guid>> Get(Guid id)
        {
            ChannelFactory<ICorporateSector> sector = null;
            try
            {
                sector = GetFactory();
                // The channel is not closed on its own; closing or aborting the factory that
                // created it ends it as well.
                var request = await sector.CreateChannel().Get(id);
                // Close runs only after a successful call; if the call throws, the factory is
                // aborted and the error is wrapped.
                sector.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                // Abort runs on every path, including after a successful Close. The null check
                // covers the case where GetFactory threw before anything was assigned.
                sector?.Abort();
            }
        }

        /// <summary>
        /// page and size are passed to the service without any check, so paging rules are decided
        /// by the service.
        /// </summary>
        public async Task<IEnumerable<CorporateSector<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ICorporateSector> sector = null;
            try
            {
                sector = GetFactory();
                var request = await sector.CreateChannel().GetList(page, size);
                sector.Close();
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                sector?.Abort();
            }
        }

        public async Task<CorporateSector<Guid>> Add(CorporateSector<Guid> contract)
        {
            ChannelFactory<ICorporateSector> sector = null;
            try
            {
                sector = GetFactory();
                var request = await sector.CreateChannel().Add(contract);
                sector.Close();
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                sector?.Abort();
            }
        }

        public async Task Update(CorporateSector<Guid> contract)
        {
            ChannelFactory<ICorporateSector> sector = null;
            try
            {
                sector = GetFactory();
                await sector.CreateChannel().Update(contract);
                sector.Close();
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                sector?.Abort();
            }
        }

        /// <summary>
        /// GetFactory is called outside the try and there is no catch. Service errors therefore
        /// reach the caller unwrapped, and a GetFactory failure arrives wrapped only once, with no
        /// factory to abort.
        /// </summary>
        public async Task Delete(CorporateSector<Guid> contract)
        {
            var sector = GetFactory();
            try
            {
                await sector.CreateChannel().Delete(contract);
                sector.Close();
            }
            finally
            {
                sector.Abort();
            }
        }

        private bool IsNetCore { get; set; }

        private int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// Read only in isNetCore mode and only when GetFactory runs, so it must be set before the
        /// first call. A later change applies from the next call on.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// The AppSettings indexer returns null for a missing key, so ToString then throws a
        /// NullReferenceException, which the catch in GetFactory wraps.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:CorporateSectorProxy"].ToString();

        /// <summary>
        /// The isNetCore branch builds an unsecured BasicHttpBinding whose MaxReceivedMessageSize
        /// caps the size of each reply. The other branch passes the configured endpoint name to
        /// ChannelFactory, which loads the binding and address from the client configuration.
        /// </summary>
        private ChannelFactory<ICorporateSector> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = MaxReceivedMessageSize
                    };
                    var endpointAddress = new EndpointAddress(EndPointService);
                    return new ChannelFactory<ICorporateSector>(binding, endpointAddress);
                }
                else
                {
                    return new ChannelFactory<ICorporateSector>(GetNameEndPoint);
                }
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem ", exception);
            }
        }
    }
}
