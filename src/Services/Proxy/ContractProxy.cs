/*
 * Calls the remote contract service through IContract using the same per-call pattern as the other
 * proxies here. Each public method builds a fresh ChannelFactory via GetFactory, awaits one remote
 * operation, closes the factory on success and aborts it in a finally block. Most methods rewrap
 * any failure in a plain Exception, but Update has no catch and lets exceptions through as raised.
 */
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.Contract.Services;
using Galsavel.Milefen.Core.Domain.Contract;

namespace Galsavel.Milefen.Services.Proxy
{
    public class ContractProxy
    {
        #region Constructors
        /// <summary>
        /// The default reply limit here is 100,000,000 bytes, a hundred times that of the other
        /// proxies shown. Like theirs, it applies only when isNetCore is true.
        /// </summary>
        public ContractProxy(bool isNetCore = false, int maxReceivedMessageSize = 100000000)
        {
            this.IsNetCore = isNetCore;
            this.MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        #endregion

        #region Public Methods
        public async Task<Contract<Guid>> Get(Guid id)
        {
            ChannelFactory<IContract> channelFactory = null;
            try
            {
                channelFactory = this.GetFactory();
                Contract<Guid> response = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return response;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Runs on both paths, so after a successful Close it is called on a factory that
                // is already closed.
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<Contract<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IContract> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                IEnumerable<Contract<Guid>> response = await channelFactory.CreateChannel().GetList(page, size);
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

        public async Task<DataResult<Contract<Guid>>> GetListParent(int page, int size, Guid id)
        {
            ChannelFactory<IContract> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<Contract<Guid>> response = await channelFactory.CreateChannel().GetListParent(page, size, id);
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
        /// A paged listing without a parent id. It forwards only page and size to GetListPaging and
        /// returns the service's DataResult wrapper.
        /// </summary>
        public async Task<DataResult<Contract<Guid>>> GetListPaging(int page, int size)
        {
            ChannelFactory<IContract> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<Contract<Guid>> response = await channelFactory.CreateChannel().GetListPaging(page, size);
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

        public async Task<Contract<Guid>> Add(Contract<Guid> contract)
        {
            ChannelFactory<IContract> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                Contract<Guid> response = await channelFactory.CreateChannel().Add(contract);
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
        /// Unlike the other operations, GetFactory runs before the try and there is no catch. A
        /// factory error therefore arrives wrapped once by GetFactory, while a failure of the
        /// remote call reaches the caller with its original type.
        /// </summary>
        public async Task Update(Contract<Guid> contract)
        {
            var channelFactory = GetFactory();
            try
            {
                await channelFactory.CreateChannel().Update(contract);
                channelFactory.Close();
            }
            finally
            {
                // No null check is needed here, because the factory is assigned before the try is
                // entered. If GetFactory throws, this finally block is never reached.
                channelFactory.Abort();
            }
        }

        public async Task Delete(Contract<Guid> contract)
        {
            ChannelFactory<IContract> channelFactory = null;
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
        /// The two branches take their settings from different places. The true branch ignores the
        /// configuration file entirely, and the false branch ignores EndPointService and
        /// MaxReceivedMessageSize.
        /// </summary>
        private ChannelFactory<IContract> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IContract>(binding, new EndpointAddress(EndPointService));
                }
                else
                {
                    return new ChannelFactory<IContract>(GetNameEndPoint);
                }
            }
            catch (Exception ex)
            {
                // Errors caught here are wrapped once by this catch and, in most callers, again by
                // the calling method's catch. The original exception then sits two InnerException
                // levels down.
                throw new Exception("The configuration of en point has problem ", ex);
            }

        }
        #endregion

        #region Private Properties

        private bool IsNetCore { get; set; }

        /// <summary>
        /// Only GetFactory reads this, and only when IsNetCore is true. It must hold an absolute
        /// address by then, and since it is read on each call it can be changed between calls.
        /// </summary>
        public string EndPointService { get; set; }

        public int MaxReceivedMessageSize { get; set; }

        private string GetNameEndPoint
        {
            get
            {
                // Each proxy class reads its own key, so the proxies can point at different
                // endpoint elements in the same configuration file.
                return ConfigurationManager.AppSettings["AppServer:ContractProxy"].ToString();
            }
        }
        #endregion
    }
}
