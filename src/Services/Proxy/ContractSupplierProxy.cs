/*
 * Calls the remote contract supplier service over WCF, covering lookup, several paged listings,
 * create, update and delete. It also forwards XML elements through CargueArchivo, and a token with
 * an overwrite flag through InsertXLS. GetFactory decides on each call between a code-built
 * BasicHttpBinding and a named configuration endpoint, according to the flag fixed in the
 * constructor. Most operations turn any failure into a plain Exception that carries the original
 * as InnerException, but Add lets remote exceptions through as raised.
 */
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.Contract.Services;
using Galsavel.Milefen.Core.Domain.Contract;
using System.Xml.Linq;

namespace Galsavel.Milefen.Services.Proxy
{
    /// <summary>
    /// Thin client for the contract supplier service. Each operation creates its own factory and
    /// closes it on success, aborting it on failure.
    /// </summary>
    public class ContractSupplierProxy
    {
        #region Constructors
        /// <summary>
        /// maxReceivedMessageSize defaults to 1,000,000 bytes and only matters when isNetCore is
        /// true. EndPointService is left unset and must be assigned before the first call in that
        /// mode.
        /// </summary>
        public ContractSupplierProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            this.IsNetCore = isNetCore;
            this.MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Failures from factory creation, channel creation or the awaited remote call all arrive
        /// as a plain Exception. The real cause is in InnerException.
        /// </summary>
        public async Task<ContractSupplier<Guid>> Get(Guid id)
        {
            ChannelFactory<IContractSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                ContractSupplier<Guid> response = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return response;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Skipped when GetFactory threw and the variable is still null. On success it runs
                // against a factory that Close has already closed.
                channelFactory?.Abort();
            }
        }

        /// <summary>
        /// page and size are passed through without validation, so zero or negative values reach
        /// the service unchanged.
        /// </summary>
        public async Task<IEnumerable<ContractSupplier<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IContractSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                IEnumerable<ContractSupplier<Guid>> response = await channelFactory.CreateChannel().GetList(page, size);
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
        /// Forwards to the remote GetListPaginadoById operation with the same three arguments. How
        /// its results differ from GetListParent is decided by the service, not here.
        /// </summary>
        public async Task<DataResult<ContractSupplier<Guid>>> GetListPaginadoById(int page, int size, Guid identifer)
        {
            ChannelFactory<IContractSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<ContractSupplier<Guid>> response = await channelFactory.CreateChannel().GetListPaginadoById(page, size, identifer);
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

        public async Task<DataResult<ContractSupplier<Guid>>> GetListParent(int page, int size, Guid identifer)
        {
            ChannelFactory<IContractSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<ContractSupplier<Guid>> response = await channelFactory.CreateChannel().GetListParent(page, size, identifer);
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
        /// Same signature as GetListParent, but it calls the separate remote operation
        /// GetListParentOption2.
        /// </summary>
        public async Task<DataResult<ContractSupplier<Guid>>> GetListParentOption2(int page, int size, Guid identifer)
        {
            ChannelFactory<IContractSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<ContractSupplier<Guid>> response = await channelFactory.CreateChannel().GetListParentOption2(page, size, identifer);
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
        /// This overload maps to the remote GetListParent2 operation and forwards page, size, id,
        /// id3 and id2 in that order.
        /// </summary>
        public async Task<DataResult<ContractSupplier<Guid>>> GetListParent(int page, int size, Guid id, Guid id3, string id2)
        {
            ChannelFactory<IContractSupplier> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<ContractSupplier<Guid>> response = await channelFactory.CreateChannel().GetListParent2(page, size, id, id3, id2);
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
        /// GetFactory runs before the try and there is no catch. Remote failures therefore reach
        /// the caller with their original type, while factory errors come wrapped by GetFactory, so
        /// callers cannot expect one exception shape across this class.
        /// </summary>
        public async Task<ContractSupplier<Guid>> Add(ContractSupplier<Guid> contract)
        {
            var channelFactory = GetFactory();
            try
            {
                ContractSupplier<Guid> response = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return response;
            }
            finally
            {
                // No null-conditional is needed because the factory is assigned before the try. If
                // GetFactory throws, this block is never entered.
                channelFactory.Abort();
            }
        }

        public async Task Update(ContractSupplier<Guid> contract)
        {
            ChannelFactory<IContractSupplier> channelFactory = null;
            try
            {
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

        public async Task Delete(ContractSupplier<Guid> contract)
        {
            ChannelFactory<IContractSupplier> channelFactory = null;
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
        #endregion

        #region Private Methods

        /// <summary>
        /// A new factory is built on every call. The true branch uses the properties set on this
        /// instance, and the false branch uses an endpoint element named by the app setting, which
        /// supplies both address and binding.
        /// </summary>
        private ChannelFactory<IContractSupplier> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // With security mode None, the binding uses plain http, so an https
                    // EndPointService does not match this binding.
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    // On the client this limits the size of replies only. The size of requests
                    // sent, such as a large CargueArchivo list, is not bounded by this value.
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IContractSupplier>(binding, new EndpointAddress(EndPointService));
                }
                else
                {
                    return new ChannelFactory<IContractSupplier>(GetNameEndPoint);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either branch are wrapped here and, in most callers, wrapped
                // again, leaving the original two InnerException levels down.
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }
        #endregion

        #region Private Properties
        private bool IsNetCore { get; set; }

        public string EndPointService { get; set; }

        public int MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// If the app-setting key is missing, the indexer yields null and ToString throws a
        /// NullReferenceException, which GetFactory's catch wraps.
        /// </summary>
        private string GetNameEndPoint
        {
            get
            {
                return ConfigurationManager.AppSettings["AppServer:ContractSupplierProxy"].ToString();
            }
        }
        #endregion

        #region Carga de archivos

        /// <summary>
        /// Sends the whole element list in one remote call and returns no result, unlike the
        /// product proxy's CargueArchivo, which also takes paging values and returns a DataResult.
        /// </summary>
        public async Task CargueArchivo(List<XElement> xmlElements)
        {
            ChannelFactory<IContractSupplier> channelFactory = null;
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
        /// Token and OverWrite are forwarded unchanged. Success is signalled only by the task
        /// completing without an exception.
        /// </summary>
        public async Task InsertXLS(Guid Token, bool OverWrite)
        {
            ChannelFactory<IContractSupplier> channelFactory = null;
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

        #endregion

    }
}
