/*
 * Calls the IContactType service for ContactType records, building a new ChannelFactory through
 * GetFactory for every call and closing it once the awaited operation returns. The constructor
 * flag chooses between an unsecured BasicHttpBinding aimed at EndPointService and a configuration
 * endpoint named in app settings. Get, GetList, Add and Update rethrow failures as a plain
 * Exception with the original inside, while Delete lets remote exceptions pass unwrapped.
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
    
    public class ContactTypeProxy
    {

        /// <summary>
        /// IsNetCore can only be set here. The size limit, 1000000 bytes by default, applies only
        /// on the flag's binding path.
        /// </summary>
        public ContactTypeProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<ContactType<Guid>> Get(Guid id)
        {
            ChannelFactory<IContactType> factory = null;
            try
            {
                factory = GetFactory();
                var contract = await factory.CreateChannel().Get(id);
                // Close and return share this line; a throw from the await above skips both and
                // leaves cleanup to the finally block.
                factory.Close(); return contract;
            }

            catch (Exception ex)
            {
                // Remote faults and configuration errors share this message, so the cause has to
                // be read from InnerException.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                // factory is null only when GetFactory threw, hence the null-conditional call.
                factory?.Abort();
            }
        }

        public async Task<IEnumerable<ContactType<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IContactType> factory = null;
            try
            {
                factory = GetFactory();
                // page and size go to the service unchanged.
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

        public async Task<ContactType<Guid>> Add(ContactType<Guid> contract)
        {
            ChannelFactory<IContactType> factory = null;
            try
            {
                factory = GetFactory();
                // The result is the object the service returns.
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

        public async Task Update(ContactType<Guid> contract)
        {
            ChannelFactory<IContactType> factory = null;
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
        /// With no catch, remote exceptions reach the caller as thrown; only GetFactory errors
        /// arrive wrapped.
        /// </summary>
        public async Task Delete(ContactType<Guid> contract)
        {
            // Created outside the try, so a GetFactory failure never reaches the finally block,
            // and Abort can skip the null check.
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
        /// Each call yields a new factory. On the IsNetCore path the binding is built in code;
        /// otherwise the named configuration endpoint supplies the binding.
        /// </summary>
        private ChannelFactory<IContactType> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    EndpointAddress address = new EndpointAddress(EndPointService);
                    return new ChannelFactory<IContactType>(binding, address);
                }
                else
                    return new ChannelFactory<IContactType>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Private and set only by the constructor.
        /// </summary>
        bool IsNetCore { get; set; }

        /// <summary>
        /// Needs a valid address before any call when IsNetCore is true.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// Only the IsNetCore binding uses this limit.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// A missing key leaves null, and ToString then throws; GetFactory wraps that error.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:ContactTypeProxy"].ToString();

    }

    
}
