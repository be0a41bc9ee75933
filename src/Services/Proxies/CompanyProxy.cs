/*
 * Gives get, list, add, update and delete access to Company records over a service channel. Each
 * call builds a new ChannelFactory through GetFactory, awaits one remote operation and then closes
 * the factory. The constructor flag chooses between an unsecured BasicHttpBinding aimed at
 * EndPointService and a named endpoint read from app settings. Every failure is rethrown as a
 * plain Exception with the original as InnerException.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.Company.Services;
using Galsavel.Milefen.Core.Domain.Company;

namespace Galsavel.Milefen.Services.Proxies
{
    
    public class CompanyProxy
    {

        /// <summary>
        /// IsNetCore can only be set here. The size limit defaults to 1000000 bytes and is used
        /// only on the flag's binding path.
        /// </summary>
        public CompanyProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore= isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<Company<Guid>> Get(Guid id)
        {
            ChannelFactory<ICompany> factory = null;
            try
            {
                factory = GetFactory();
                // If this await throws, Close is skipped and the finally block aborts the factory
                // instead.
                var contract = await factory.CreateChannel().Get(id);
                factory.Close();
                return contract;
            }

            catch (Exception ex)
            {
                // Service faults and transport errors are rewrapped under the same message as
                // configuration errors; the real cause sits in InnerException.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                // factory stays null when GetFactory throws, and the null-conditional call
                // prevents a second exception here.
                factory?.Abort();
            }
        }

        public async Task<IEnumerable<Company<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ICompany> factory = null;
            try
            {
                factory = GetFactory();
                // page and size go straight to the service, which sets their bounds.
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

        public async Task<Company<Guid>> Add(Company<Guid> contract)
        {
            ChannelFactory<ICompany> factory = null;
            try
            {
                factory = GetFactory();
                // The result is the service's returned object rather than the argument.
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

        public async Task Update(Company<Guid> contract)
        {
            ChannelFactory<ICompany> factory = null;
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

        public async Task Delete(Company<Guid> contract)
        {
            try
            {
                // The using block disposes the factory even when Delete throws, as the finally
                // blocks of the other methods in this class do.
                using (var factory = GetFactory())
                {
                    await factory.CreateChannel().Delete(contract);
                    factory.Close();
                }
            }
            catch (Exception ex)
            {
                // GetFactory is called inside the try, so its errors arrive wrapped twice: once in
                // GetFactory and once here.
                throw new Exception("The configuration of en point has problem", ex);
            }
        }

        /// <summary>
        /// Returns a new factory each time. On the IsNetCore path the binding is built in code;
        /// otherwise all settings come from configuration.
        /// </summary>
        private ChannelFactory<ICompany> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    binding.MaxReceivedMessageSize =MaxReceivedMessageSize;
                    EndpointAddress address = new EndpointAddress(EndPointService);
                    return new ChannelFactory<ICompany>(binding, address);
                }
                else
                    return new ChannelFactory<ICompany>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Private and assigned only by the constructor.
        /// </summary>
        bool IsNetCore { get; set; }

        /// <summary>
        /// Must hold a valid address before any call when IsNetCore is true, since it is read on
        /// every factory build.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Used only on the IsNetCore binding path.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// A missing key makes ToString throw on null, and GetFactory wraps that error.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:CompanyProxy"].ToString();

    }

    
}
