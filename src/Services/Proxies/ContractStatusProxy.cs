/*
 * Calls the IContractStatus service for ContractStatus records, each call creating its own
 * ChannelFactory through GetFactory and closing it after the awaited operation. Get, GetList and
 * Add abort the factory in a finally block, while Update and Delete rely on a using block to
 * dispose it. The constructor flag chooses between an unsecured BasicHttpBinding aimed at
 * EndPointService and a named endpoint from app settings. Every failure is rethrown as a plain
 * Exception with the original as InnerException.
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
    public class ContractStatusProxy
    {

        /// <summary>
        /// The flag is fixed at construction. The size limit, 1000000 bytes by default, applies
        /// only on the flag's binding path.
        /// </summary>
        public ContractStatusProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }


        public async Task<ContractStatus<Guid>> Get(Guid id)
        {
            ChannelFactory<IContractStatus> factory = null;
            try
            {
                factory = GetFactory();
                var contract = await factory.CreateChannel().Get(id);
                // If the awaited call throws, Close is skipped and the finally block aborts the
                // factory.
                factory.Close();
                return contract;
            }
            catch (Exception ex)
            {
                // Configuration, transport and service-fault errors all surface with this message.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // factory remains null if GetFactory threw, so the call must be null-conditional.
                factory?.Abort();
            }
        }

        public async Task<IEnumerable<ContractStatus<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IContractStatus> factory = null;
            try
            {
                factory = GetFactory();
                // page and size are passed through; the service defines their bounds.
                var contract = await factory.CreateChannel().GetList(page,size);
                factory.Close();
                return contract;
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

        public async Task<ContractStatus<Guid>> Add(ContractStatus<Guid> contract)
        {
            ChannelFactory<IContractStatus> factory = null;
            try
            {
                factory = GetFactory();
                // Returns the service's reply rather than the argument.
                var contractService = await factory.CreateChannel().Add(contract);
                factory.Close();
                return contractService;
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
        /// The using block disposes the factory on both success and failure. Close runs only if the
        /// update completed.
        /// </summary>
        public async Task Update(ContractStatus<Guid> contract)
        {
            try
            {
                using (var factory = GetFactory())
                {
                    await factory.CreateChannel().Update(contract);
                    factory.Close();
                }

            }
            catch (Exception ex)
            {
                // Errors from GetFactory, the channel and the service are all wrapped here.
                throw new Exception("The configuration of en point has problem", ex);
            }
        }

        /// <summary>
        /// Same shape as Update: the using block handles disposal and Close runs only after a
        /// successful call.
        /// </summary>
        public async Task Delete(ContractStatus<Guid> contract)
        {
            
            try
            {
                using (var factory = GetFactory())
                {
                    await factory.CreateChannel().Delete(contract);
                    factory.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
        }

        /// <summary>
        /// Returns a new factory each time. On the IsNetCore path the binding is built in code;
        /// otherwise it comes entirely from the named configuration endpoint.
        /// </summary>
        private ChannelFactory<IContractStatus> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    EndpointAddress address = new EndpointAddress(EndPointService);
                    return new ChannelFactory<IContractStatus>(binding, address);
                }
                else
                    return new ChannelFactory<IContractStatus>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Private and assigned only in the constructor.
        /// </summary>
        bool IsNetCore { get; set; }

        /// <summary>
        /// Read on every factory build when IsNetCore is true, so it must be set before the first
        /// call.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Used only by the binding built on the IsNetCore path.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// A missing key returns null, and ToString then throws; GetFactory wraps that error.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:ContractStatusProxy"].ToString();

    }

    
}
