/*
 * Forwards supplier-category operations to a remote ISupplierCategory service over WCF, each
 * through its own short-lived channel factory. A public method gets a factory from GetFactory,
 * creates a channel, awaits one service operation, closes the factory, and aborts it in finally.
 * Nothing is cached between calls. GetFactory chooses between an unsecured BasicHttpBinding aimed
 * at EndPointService and a named endpoint from configuration, based on IsNetCore. Every method
 * except Add rethrows failures as a general Exception wrapping the original.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using Galsavel.Milefen.Core.Contracts.Supplier.Services;
using Galsavel.Milefen.Core.Domain.Supplier;
using Galsavel.Standard.Data;

namespace Galsavel.Milefen.Services.Proxy
{
    public class SupplierCategoryProxy
    {
        /// <summary>
        /// IsNetCore is fixed here by its private setter. EndPointService is left unset and must be
        /// assigned before use when isNetCore is true.
        /// </summary>
        public SupplierCategoryProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<SupplierCategory<Guid>> Get(Guid id)
        {
            // Null until GetFactory returns, so the null-conditional Abort skips the case where
            // building the factory threw.
            ChannelFactory<ISupplierCategory> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                SupplierCategory<Guid> response = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return response;
            }
            catch (Exception ex)
            {
                // Configuration errors and faults from the remote Get both end up under this one
                // message, with the cause in InnerException.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Runs on both paths, so a factory still open after a failed call is torn down.
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<SupplierCategory<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ISupplierCategory> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                IEnumerable<SupplierCategory<Guid>> response = await channelFactory.CreateChannel().GetList(page, size);
                channelFactory.Close();
                return response;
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

        /// <summary>
        /// Passes page, size and Id unchanged to the service's GetListPaginadoById and returns its
        /// DataResult as received.
        /// </summary>
        public async Task<DataResult<SupplierCategory<Guid>>> GetListPaginadoById(int page, int size, Guid Id)
        {
            ChannelFactory<ISupplierCategory> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<SupplierCategory<Guid>> response = await channelFactory.CreateChannel().GetListPaginadoById(page, size, Id);
                channelFactory.Close();
                return response;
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

        /// <summary>
        /// The Guid goes to the service's GetListParent together with page and size. Any paging
        /// happens on the service side.
        /// </summary>
        public async Task<DataResult<SupplierCategory<Guid>>> GetListParent(int page, int size, Guid identifer)
        {
            ChannelFactory<ISupplierCategory> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<SupplierCategory<Guid>> response = await channelFactory.CreateChannel().GetListParent(page, size, identifer);
                channelFactory.Close();
                return response;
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

        /// <summary>
        /// Identical to GetListParent apart from calling the service's GetListParentOption2.
        /// </summary>
        public async Task<DataResult<SupplierCategory<Guid>>> GetListParentOption2(int page, int size, Guid identifer)
        {
            ChannelFactory<ISupplierCategory> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<SupplierCategory<Guid>> response = await channelFactory.CreateChannel().GetListParentOption2(page, size, identifer);
                channelFactory.Close();
                return response;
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


        public async Task<SupplierCategory<Guid>> Add(SupplierCategory<Guid> contract)
        {
            // Created outside the try with no catch, so a fault from the remote Add propagates
            // unwrapped, while a GetFactory failure is already wrapped.
            ChannelFactory<ISupplierCategory> channelFactory = GetFactory();
            try
            {
                SupplierCategory<Guid> response = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return response;
            }
            finally
            {
                channelFactory.Abort();
            }
        }

        public async Task Update(SupplierCategory<Guid> contract)
        {
            ChannelFactory<ISupplierCategory> channelFactory = null;
            try
            {
                // Inside the try, so unlike Add, both factory and service failures are wrapped,
                // and Abort needs the null check.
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

        public async Task Delete(SupplierCategory<Guid> contract)
        {
            ChannelFactory<ISupplierCategory> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().Delete(contract);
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

        /// <summary>
        /// Builds a new factory on every call using the current IsNetCore, EndPointService and
        /// MaxReceivedMessageSize values.
        /// </summary>
        private ChannelFactory<ISupplierCategory> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // Security mode None applies no transport or message security.
                    // MaxReceivedMessageSize affects only this hand-built binding.
                    BasicHttpBinding basicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    basicHttpBinding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<ISupplierCategory>(basicHttpBinding, new EndpointAddress(EndPointService));
                }

                // Looks up a client endpoint in configuration by the name read from app settings,
                // and uses that endpoint's own binding.
                return new ChannelFactory<ISupplierCategory>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }
        /// <summary>
        /// Hands the entire XElement list to the service's CargueArchivo in one call.
        /// </summary>
        public async Task CargueArchivo(List<XElement> xmlElements)
        {
            ChannelFactory<ISupplierCategory> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().CargueArchivo(xmlElements);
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
        /// <summary>
        /// Token and OverWrite are passed through unchanged to the service's InsertXLS.
        /// </summary>
        public async Task InsertXLS(Guid Token, bool OverWrite)
        {
            ChannelFactory<ISupplierCategory> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                await channelFactory.CreateChannel().InsertXLS(Token, OverWrite);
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

        private bool IsNetCore { get; set; }
        public string EndPointService { get; set; }

        /// <summary>
        /// Settable at any time; the next GetFactory call in the IsNetCore mode uses the new value.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }

        private string GetNameEndPoint
        {
            get
            {
                // An absent key makes the indexer return null and ToString throw. GetFactory's
                // catch turns that into its wrapped exception.
                return ConfigurationManager.AppSettings["AppServer:SupplierCategoryProxy"].ToString();
            }
        }
    }
}
