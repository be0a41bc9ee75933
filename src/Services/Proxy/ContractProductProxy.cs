/*
 * Calls the remote contract product service over WCF, with one public method per remote operation.
 * Every method follows the same sequence: GetFactory builds a new ChannelFactory, a channel is
 * created and the matching operation is awaited, the factory is closed on success, and a finally
 * block aborts it. GetFactory chooses between a code-built BasicHttpBinding aimed at
 * EndPointService and a named endpoint from the configuration file, according to the flag fixed at
 * construction. Nothing is cached between calls, and the only shared state is the three
 * properties, which are read afresh on every call.
 */
using Galsavel.Milefen.Core.Contracts.Contract.Services;
using Galsavel.Milefen.Core.Domain.Contract;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Galsavel.Milefen.Services.Proxy
{
    public class ContractProductProxy
    {
        #region Constructors
        /// <summary>
        /// isNetCore selects the binding path for every later call and cannot change afterwards,
        /// because its setter is private. maxReceivedMessageSize defaults to 1,000,000 bytes and
        /// only affects the code-built binding. EndPointService is not set here, so it must be
        /// assigned before the first call when isNetCore is true.
        /// </summary>
        public ContractProductProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            this.IsNetCore = isNetCore;
            this.MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Any failure, whether in building the factory, creating the channel or the remote call
        /// itself, reaches the caller as a plain Exception whose InnerException holds the original.
        /// Callers that need the real cause must look there.
        /// </summary>
        public async Task<ContractProduct<Guid>> Get(Guid id)
        {
            // Starts as null so the finally block can tell whether GetFactory succeeded. If
            // GetFactory throws, there is nothing to abort and the null-conditional skips the
            // call.
            ChannelFactory<IContractProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // The call is awaited inside the try, so faults raised asynchronously by the
                // service are caught and wrapped here rather than escaping through the returned
                // task.
                ContractProduct<Guid> response = await channelFactory.CreateChannel().Get(id);
                // Close is reached only when the remote call succeeds. On failure the catch
                // rethrows and the finally block aborts the factory.
                channelFactory.Close();
                return response;
            }
            catch (Exception ex)
            {
                // Wraps every exception type, including service faults and timeouts, not only
                // configuration problems. The message text is the same whatever the cause.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        /// <summary>
        /// page and size are forwarded as given. No range check happens here, so zero or negative
        /// values reach the service unchanged.
        /// </summary>
        public async Task<IEnumerable<ContractProduct<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IContractProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                IEnumerable<ContractProduct<Guid>> response = await channelFactory.CreateChannel().GetList(page, size);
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

        public async Task<DataResult<ContractProduct<Guid>>> GetListParent(int page, int size, Guid id)
        {
            ChannelFactory<IContractProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<ContractProduct<Guid>> response = await channelFactory.CreateChannel().GetListParent(page, size, id);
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
        /// This overload maps to the separate remote operation GetListParent2 and forwards its five
        /// arguments in the order received.
        /// </summary>
        public async Task<DataResult<ContractProduct<Guid>>> GetListParent(int page, int size, Guid id, Guid id3, string id2)
        {
            ChannelFactory<IContractProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                DataResult<ContractProduct<Guid>> response = await channelFactory.CreateChannel().GetListParent2(page, size, id, id3, id2);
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

        public async Task<ContractProduct<Guid>> Add(ContractProduct<Guid> contract)
        {
            ChannelFactory<IContractProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                ContractProduct<Guid> response = await channelFactory.CreateChannel().Add(contract);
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
        /// Update, Delete and InsertXLS return no value, so success is signalled only by the task
        /// completing without an exception.
        /// </summary>
        public async Task Update(ContractProduct<Guid> contract)
        {
            ChannelFactory<IContractProduct> channelFactory = null;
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

        public async Task Delete(ContractProduct<Guid> contract)
        {
            ChannelFactory<IContractProduct> channelFactory = null;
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
        /// Builds a new factory on every call. With IsNetCore true it constructs a BasicHttpBinding
        /// with security mode None, caps replies at MaxReceivedMessageSize bytes and targets
        /// EndPointService. Otherwise it passes the app-setting value to ChannelFactory as the name
        /// of an endpoint element in the configuration file, which then supplies both address and
        /// binding.
        /// </summary>
        private ChannelFactory<IContractProduct> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    // This value is read on each call, so changing the public property after
                    // construction affects the next factory. A reply larger than the limit fails
                    // the call, and the caller sees the wrapped exception.
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    return new ChannelFactory<IContractProduct>(binding, new EndpointAddress(EndPointService));
                }
                else
                {
                    return new ChannelFactory<IContractProduct>(GetNameEndPoint);
                }
                
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            
        }
        #endregion

        #region Private Properties
        private bool IsNetCore { get; set; }

        public int MaxReceivedMessageSize { get; set; }

        public string EndPointService { get; set; }

        /// <summary>
        /// Reads the app setting on every access. If the key is absent, the indexer yields null and
        /// ToString throws a NullReferenceException, which GetFactory wraps.
        /// </summary>
        private string GetNameEndPoint
        {
            get
            {
                return ConfigurationManager.AppSettings["AppServer:ContractProductProxy"].ToString();
            }
        }
        #endregion
        /// <summary>
        /// Metodo que se encarga de gestionar en primer lugar insertar el archivo asociado al contrato
        /// </summary>
        public async Task<DataResult<ContractProduct<Guid>>> CargueArchivo(int page, int size, List<XElement> xmlElements, Guid identifier)
        {
            ChannelFactory<IContractProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // Forwards the paging values, the XML element list and the identifier unchanged.
                // The list is neither copied nor checked here.
                DataResult<ContractProduct<Guid>> response = await channelFactory.CreateChannel().CargueArchivo(page, size, xmlElements, identifier);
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
        /// Metodo encargado de realizar la insercion una vez el usuario lo autorice
        /// </summary>
        public async Task InsertXLS(Guid Token, bool OverWrite)
        {
            ChannelFactory<IContractProduct> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // Token and OverWrite are forwarded as received. Nothing in this class ties the
                // token to an earlier CargueArchivo call.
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
    }
}
