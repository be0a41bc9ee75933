/*
 * Wraps each operation of the ICompanyContact service in a one-shot remote call. Every public
 * method builds a fresh ChannelFactory through GetFactory, creates a channel, awaits one
 * operation, closes the factory and returns the result. GetFactory takes its endpoint from the
 * constructor flag: either an unsecured BasicHttpBinding aimed at EndPointService, or a client
 * endpoint whose configuration name is read from app settings. Callers that pass the flag must set
 * EndPointService before the first call. Any failure reaches the caller as a plain Exception, with
 * the original exception as InnerException.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.Company.Services;
using Galsavel.Milefen.Core.Domain.Company;
using Galsavel.Milefen.Core.Infrastructure;
using Galsavel.Standard.Data;

namespace Galsavel.Milefen.Services.Proxies
{
    public class CompanyContactProxy
    {

        /// <summary>
        /// IsNetCore has no public setter, so the flag is fixed here. maxReceivedMessageSize
        /// defaults to 1000000 bytes and only takes effect on the flag's binding path.
        /// </summary>
        public CompanyContactProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            MaxReceivedMessageSize = maxReceivedMessageSize;
            IsNetCore = isNetCore;
        }

        /// <summary>
        /// Fetches one contact by id. The channel is created and used once, so no connection state
        /// carries over between calls.
        /// </summary>
        public async Task<CompanyContact<Guid>> Get(Guid id)
        {
            ChannelFactory<ICompanyContact> factory = null;
            try
            {
                factory = GetFactory();
                var contract = await factory.CreateChannel().Get(id);
                // Close runs only after a successful call; when the call throws, the finally block
                // aborts the factory.
                factory.Close();
                return contract;
            }

            catch (Exception ex)
            {
                // Configuration, transport and service-fault errors all get this same message, so
                // callers must read InnerException to tell them apart.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                // Runs on every exit path. factory is null only when GetFactory itself threw,
                // which is why the call is null-conditional.
                factory?.Abort();
            }
        }

        /// <summary>
        /// page and size pass through unchanged, so the service decides their meaning and bounds.
        /// </summary>
        public async Task<IEnumerable<CompanyContact<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ICompanyContact> factory = null;
            try
            {
                factory = GetFactory();
                var contract = await factory.CreateChannel().GetList(page, size);
                factory.Close();
                return contract;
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
        /// Unlike GetList, this returns a DataResult wrapper and also sends the id. The arguments
        /// go to the service in the order page, size, id.
        /// </summary>
        public async Task<DataResult<CompanyContact<Guid>>> GetListParent(int page, int size,Guid id)
        {
            ChannelFactory<ICompanyContact> factory = null;
            try
            {
                factory = GetFactory();
                var contract = await factory.CreateChannel().GetListParent(page,size,id);
                factory.Close();
                return contract;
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
        /// Forwards the QueryDefinition as given to the service's GetListPagingAsync operation.
        /// </summary>
        public async Task<DataResult<CompanyContact<Guid>>> GetListPaging(int page, int size,QueryDefinition definition)
        {
            ChannelFactory<ICompanyContact> factory = null;
            try
            {
                factory = GetFactory();
                var contract = await factory.CreateChannel().GetListPagingAsync(page, size,definition);
                factory.Close();
                return contract;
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
        /// Returns the object the service sends back, not the argument passed in.
        /// </summary>
        public async Task<CompanyContact<Guid>> Add(CompanyContact<Guid> contract)
        {
            ChannelFactory<ICompanyContact> factory = null;
            try
            {
                factory = GetFactory();
                var contractService = await factory.CreateChannel().Add(contract);
                factory.Close();
                return contractService;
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
        /// Returns nothing, so a completed task only means the remote call finished without
        /// throwing.
        /// </summary>
        public async Task Update(CompanyContact<Guid> contract)
        {
            ChannelFactory<ICompanyContact> factory = null;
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

        public async Task Delete(CompanyContact<Guid> contract)
        {
            ChannelFactory<ICompanyContact> factory = null;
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
        /// Builds a new, unopened factory on each call. With IsNetCore true, the binding and its
        /// size limit are set in code; otherwise every binding setting comes from the named
        /// configuration endpoint.
        /// </summary>
        private ChannelFactory<ICompanyContact> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    EndpointAddress address = new EndpointAddress(EndPointService);
                    return new ChannelFactory<ICompanyContact>(binding, address);
                }
                else
                    return new ChannelFactory<ICompanyContact>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                // A missing app setting or a malformed address surfaces here wrapped once, and the
                // calling method wraps it again.
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Set only by the constructor, so the endpoint source cannot change once the proxy exists.
        /// </summary>
        bool IsNetCore { get; set; }

        /// <summary>
        /// Read each time a factory is built on the IsNetCore path, so a change applies to later
        /// calls.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Used only for the binding built on the IsNetCore path.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// Reads the endpoint configuration name on each access. A missing key yields null,
        /// ToString then throws, and GetFactory wraps that error.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:CompanyContactProxy"].ToString();

    }
}
