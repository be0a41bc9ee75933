/*
 * Gives async get, paged list, add, update and delete calls against a remote country service
 * reached through WCF. Each call runs on its own ChannelFactory from GetFactory: the service
 * method is awaited, the factory is closed on success and aborted in finally. IsNetCore, fixed by
 * the constructor, decides whether the factory uses a binding built in code, which needs
 * EndPointService, or an endpoint name read from app settings.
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
    public class CountryProxy
    {
        /// <summary>
        /// isNetCore cannot be changed later because its property is private.
        /// MaxReceivedMessageSize is public here, so its default of 1000000 can be replaced after
        /// construction.
        /// </summary>
        public CountryProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// Errors from building the factory or from the remote call are rethrown as a plain
        /// Exception carrying the original as InnerException. The caller cannot tell the two kinds
        /// of error apart by type.
        /// </summary>
        public async Task<Country<Guid>> Get(Guid id)
        {
            ChannelFactory<ICountry> country = null;
            try
            {
                country = GetFactory();
                var request = await country.CreateChannel().Get(id);
                country.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                // Abort is called even after Close has succeeded. The null check is needed when
                // GetFactory threw and the variable is still null.
                country?.Abort();
            }
        }

        /// <summary>
        /// page and size are forwarded as given, with no range check on this side.
        /// </summary>
        public async Task<IEnumerable<Country<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ICountry> country = null;
            try
            {
                country = GetFactory();
                var request = await country.CreateChannel().GetList(page, size);
                country.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                country?.Abort();
            }
        }

        public async Task<Country<Guid>> Add(Country<Guid> contract)
        {
            ChannelFactory<ICountry> country = null;
            try
            {
                country = GetFactory();
                var request = await country.CreateChannel().Add(contract);
                country.Close(); 
                return request;
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                country?.Abort();
            }
        }

        public async Task Update(Country<Guid> contract)
        {
            ChannelFactory<ICountry> country = null;
            try
            {
                country = GetFactory();
                await country.CreateChannel().Update(contract);
                country.Close(); 
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem", exception);
            }
            finally
            {
                country?.Abort();
            }
        }

        /// <summary>
        /// The factory is created before the try, and no catch is present. A remote error keeps its
        /// own type, while a factory error is still wrapped by GetFactory and has no factory to
        /// abort.
        /// </summary>
        public async Task Delete(Country<Guid> contract)
        {
            var country = GetFactory();
            try
            {
                await country.CreateChannel().Delete(contract);
                country.Close(); 
            }
            finally
            {
                country.Abort();
            }
        }


        private bool IsNetCore { get; set; }

        /// <summary>
        /// Only used when IsNetCore is true, and read again on each call, so it must hold an
        /// absolute address before the first call.
        /// </summary>
        public string EndPointService { get; set; }

        /// <summary>
        /// A new value takes effect on the next call, because every call builds a new binding.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }


        /// <summary>
        /// If the key is missing, the indexer yields null and ToString throws; that happens inside
        /// the try in GetFactory and is wrapped there.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:CountryProxy"].ToString();

        /// <summary>
        /// With IsNetCore set, the factory gets an unsecured BasicHttpBinding capped at
        /// MaxReceivedMessageSize, plus an address parsed from EndPointService. Otherwise the
        /// configured endpoint name from GetNameEndPoint selects binding and address from the
        /// client configuration. Any exception from either branch is wrapped with the same fixed
        /// message.
        /// </summary>
        private ChannelFactory<ICountry> GetFactory()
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
                    return new ChannelFactory<ICountry>(binding, endpointAddress);
                }         
                else
                {
                    return new ChannelFactory<ICountry>(GetNameEndPoint);
                }
            }
            catch (Exception exception)
            {
                throw new Exception("The configuration of en point has problem ", exception);
            }
         
        }
    }
}
