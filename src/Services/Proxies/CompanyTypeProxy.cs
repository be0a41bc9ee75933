/*
 * Calls the ICompanyType service for CompanyType records, creating a ChannelFactory per call
 * through GetFactory and closing it after the awaited operation. The endpoint comes either from
 * EndPointService with an unsecured BasicHttpBinding when the constructor flag is set, or from a
 * configuration endpoint named in the CompanyTypeEndPoint app setting. Get, GetList, Add and
 * Update wrap failures in a plain Exception, while Delete lets remote exceptions through as
 * thrown.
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
    
    public class CompanyTypeProxy
    {

        /// <summary>
        /// Both the flag and the size limit are private here, so the constructor is the only place
        /// to set them.
        /// </summary>
        public CompanyTypeProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<CompanyType<Guid>> Get(Guid id)
        {
            ChannelFactory<ICompanyType> factory = null;
            try
            {
                factory = GetFactory();
                // A throw from this await skips Close and leaves cleanup to the finally block.
                var contract =  await factory.CreateChannel().Get(id);
                factory.Close();
                return contract;
            }

            catch (Exception ex)
            {
                // Every exception type ends up under this one message; the original is kept as
                // InnerException.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                // Null-conditional because factory is still null if GetFactory failed.
                factory?.Abort();
            }
        }

        public async Task<IEnumerable<CompanyType<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ICompanyType> factory = null;
            try
            {
                factory = GetFactory();
                // page and size are forwarded as is, and the service interprets them.
                var contract = await factory.CreateChannel().GetList(page,size);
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

        public async Task<CompanyType<Guid>> Add(CompanyType<Guid> contract)
        {
            ChannelFactory<ICompanyType> factory = null;
            try
            {
                factory = GetFactory();
                // Returns what the service sends back.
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

        public async Task Update(CompanyType<Guid> contract)
        {
            ChannelFactory<ICompanyType> factory = null;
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

        /// <summary>
        /// Has no catch, so a service or transport exception reaches the caller unwrapped. Only a
        /// GetFactory failure arrives wrapped, because GetFactory wraps its own errors.
        /// </summary>
        public async Task Delete(CompanyType<Guid> contract)
        {
            // Runs before the try, so if it throws no factory exists and the finally block is
            // never entered. That is why Abort below needs no null check.
            var factory = GetFactory();
            try
            {
                await factory.CreateChannel().Delete(contract);
                factory.Close();
            }
            finally
            {
                factory.Abort();
            }
        }

        /// <summary>
        /// Creates a fresh factory per call. On the IsNetCore path the binding and size limit are
        /// set in code; otherwise the named configuration endpoint supplies them.
        /// </summary>
        private ChannelFactory<ICompanyType> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    EndpointAddress address = new EndpointAddress(EndPointService);
                    return new ChannelFactory<ICompanyType>(binding, address);
                }
                else
                    return new ChannelFactory<ICompanyType>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        bool IsNetCore { get; set; }
        /// <summary>
        /// Private, so it can only be set through the constructor. It is used only on the IsNetCore
        /// binding path.
        /// </summary>
        int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// Read when each factory is built on the IsNetCore path.
        /// </summary>
        public string EndPointService { get; set; }


        /// <summary>
        /// The key has no AppServer prefix. A missing key makes ToString throw on null, and
        /// GetFactory wraps that error.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["CompanyTypeEndPoint"].ToString();

    }

    
}
