/*
 * Calls the IContractSupplierStatus service for ContractSupplierStatus records, creating one
 * ChannelFactory per call through GetFactory and closing it after the awaited operation. Get,
 * GetList and Add abort the factory in a finally block, while Update and Delete dispose it through
 * a using block. The constructor flag chooses between an unsecured BasicHttpBinding aimed at
 * EndPointService and a configuration endpoint named in app settings. Failures of every kind reach
 * the caller as a plain Exception wrapping the original.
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
    public class ContractSupplierStatusProxy
    {

        /// <summary>
        /// The flag can only be set here. maxReceivedMessageSize defaults to 1000000 bytes and
        /// matters only when the binding is built in code.
        /// </summary>
        public ContractSupplierStatusProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }


        public async Task<ContractSupplierStatus<Guid>> Get(Guid id)
        {
            ChannelFactory<IContractSupplierStatus> factory = null;
            try
            {
                factory = GetFactory();
                var contract = await factory.CreateChannel().Get(id);
                // If the call throws, Close is skipped and the finally block aborts the factory.
                factory.Close();
                return contract;
            }
            catch (Exception ex)
            {
                // The same message covers configuration problems, transport errors and service
                // faults; InnerException holds the cause.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Null-conditional because factory is unassigned when GetFactory fails.
                factory?.Abort();
            }
        }

        public async Task<IEnumerable<ContractSupplierStatus<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IContractSupplierStatus> factory = null;
            try
            {
                factory = GetFactory();
                // page and size are forwarded unchanged for the service to interpret.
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

        public async Task<ContractSupplierStatus<Guid>> Add(ContractSupplierStatus<Guid> contract)
        {
            ChannelFactory<IContractSupplierStatus> factory = null;
            try
            {
                factory = GetFactory();
                // The service's returned object is what the caller receives.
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
        /// Disposal comes from the using block, so no finally is needed. Close is reached only when
        /// the update succeeded.
        /// </summary>
        public async Task Update(ContractSupplierStatus<Guid> contract)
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
                // Wraps errors from factory creation as well as from the remote call.
                throw new Exception("The configuration of en point has problem", ex);
            }
        }

        /// <summary>
        /// Like Update, this relies on the using block for disposal whether or not the call throws.
        /// </summary>
        public async Task Delete(ContractSupplierStatus<Guid> contract)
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
        /// Builds a fresh factory per call. On the IsNetCore path the binding and its size limit
        /// are set in code; otherwise the named configuration endpoint supplies every setting.
        /// </summary>
        private ChannelFactory<IContractSupplierStatus> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    EndpointAddress address = new EndpointAddress(EndPointService);
                    return new ChannelFactory<IContractSupplierStatus> (binding, address);
                }
                else
                    return new ChannelFactory<IContractSupplierStatus>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Private; only the constructor assigns it.
        /// </summary>
        bool IsNetCore { get; set; }

        /// <summary>
        /// Must hold a valid endpoint address before calls when IsNetCore is true.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Takes effect only on the IsNetCore binding path.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// When the key is absent the lookup returns null, ToString throws, and GetFactory wraps
        /// that error.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:ContractSupplierStatusProxy"].ToString();

    }

    
}
