/*
 * Calls the remote geographical state service over WCF. Each public method builds its own
 * ChannelFactory through GetFactory, awaits one remote operation, closes the factory on success
 * and aborts it in a finally block. GetFactory chooses a code-built BasicHttpBinding when the
 * constructor flag is set, and a named endpoint from the configuration file otherwise. Delete
 * differs from the other operations in having no catch, so its remote failures keep their original
 * type.
 */
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;


namespace Galsavel.Milefen.Services.Proxy
{
    public  class GeographicalStateProxy
    {
        #region Constructors
        /// <summary>
        /// maxReceivedMessageSize defaults to 1,000,000 bytes and applies only on the isNetCore
        /// path. EndPointService must be set separately before the first call in that mode.
        /// </summary>
        public GeographicalStateProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            this.IsNetCore = isNetCore;
            this.MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        #endregion

        #region Public Methods
        public async Task<GeographicalState<Guid>> Get(Guid id)
        {
            ChannelFactory<IGeographicalState> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // Awaiting inside the try means an asynchronous service fault is caught and
                // wrapped here instead of escaping through the task.
                GeographicalState<Guid> response = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return response;
            }
            catch (Exception ex)
            {
                // Every exception type is wrapped with the same message, including service faults
                // and timeouts. The original is kept as InnerException.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<GeographicalState<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IGeographicalState> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                IEnumerable<GeographicalState<Guid>> response = await channelFactory.CreateChannel().GetList(page, size);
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
        /// The id is passed to the service as given, with no check for Guid.Empty. The result is
        /// the service's DataResult wrapper.
        /// </summary>
        public async Task<DataResult<GeographicalState<Guid>>> GetListParent(int page, int size, Guid id)
        {
            ChannelFactory<IGeographicalState> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<GeographicalState<Guid>> response = await channelFactory.CreateChannel().GetListParent(page, size, id);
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

        public async Task<GeographicalState<Guid>> Add(GeographicalState<Guid> contract)
        {
            ChannelFactory<IGeographicalState> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                GeographicalState<Guid> response = await channelFactory.CreateChannel().Add(contract);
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

        public async Task Update(GeographicalState<Guid> contract)
        {
            ChannelFactory<IGeographicalState> channelFactory = null;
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

        /// <summary>
        /// GetFactory is called outside the try and there is no catch. Factory errors arrive
        /// wrapped once by GetFactory, while remote failures reach the caller unwrapped.
        /// </summary>
        public async Task Delete(GeographicalState<Guid> contract)
        {
            var channelFactory = GetFactory();
            try
            {
                await channelFactory.CreateChannel().Delete(contract);
                channelFactory.Close();
            }
            finally
            {
                // The factory is always assigned when this block runs, because a failing
                // GetFactory exits before the try is entered.
                channelFactory.Abort();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// A new factory is built on each call, so changes to EndPointService or
        /// MaxReceivedMessageSize take effect on the next operation. The configuration-file branch
        /// ignores both properties.
        /// </summary>
        private ChannelFactory<IGeographicalState> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IGeographicalState>(binding, new EndpointAddress(EndPointService));
                }
                else
                {
                    return new ChannelFactory<IGeographicalState>(GetNameEndPoint);
                }

            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }

        }
        #endregion

        #region Private Properties
        /// <summary>
        /// Fixed by the constructor, since the setter is private. It decides the branch GetFactory
        /// takes for the lifetime of the instance.
        /// </summary>
        private bool IsNetCore { get; set; }

        /// <summary>
        /// Read only on the IsNetCore path, where it must hold an absolute address. It is never
        /// assigned within this class.
        /// </summary>
        public string EndPointService { get; set; }

        public int MaxReceivedMessageSize { get; set; }

        private string GetNameEndPoint
        {
            get
            {
                // If the key is absent, ToString is called on null and throws, and GetFactory
                // wraps that as its own exception.
                return ConfigurationManager.AppSettings["AppServer:GeographicalStateProxy"].ToString();
            }
        }
        #endregion
    }
}
