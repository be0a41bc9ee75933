/*
 * Exposes the IContractCategory WCF service as async methods. They cover single and paged reads,
 * create, update and delete, plus two upload operations that pass XML elements or a token on to
 * the service. Each method gets a new ChannelFactory from GetFactory, creates one channel and
 * awaits one remote call. It then closes the factory on success and aborts it in finally, so the
 * only state shared between calls is the three settings. GetFactory builds either a code-defined
 * basic HTTP binding aimed at EndPointService, or a binding read from the config endpoint named in
 * appSettings. Failures are wrapped in a plain Exception with a fixed message, except in Add,
 * which lets errors from the service call through unwrapped.
 */
using Galsavel.Milefen.Core.Contracts.Contract.Services;
using Galsavel.Milefen.Core.Domain.Contract;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Galsavel.Milefen.Services.Proxy
{
    /// <summary>
    /// Representa el objeto proxy ContractCategory
    /// </summary>
    public class ContractCategoryProxy
    {
        /// <summary>
        /// Sets only the binding choice and the reply size cap. When isNetCore is true,
        /// EndPointService must be assigned before any call, or GetFactory fails.
        /// </summary>
        public ContractCategoryProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        
        /// <summary>
        /// Buscar un ContractCategory por Id.
        /// </summary>
        /// <param name="id">Id de ContractCategory</param>
        /// <returns>ContractCategory</returns>
        public async Task<ContractCategory<Guid>> Get(Guid id)
        {
            // Stays null until GetFactory succeeds, which is why the finally block uses
            // client?.Abort().
            ChannelFactory<IContractCategory> client = null;
            try
            {
                client = GetFactory();
                var response = await client.CreateChannel().Get(id);
                client.Close();
                return response;
            }
            catch (Exception ex)
            {
                // The message is the same whatever failed, a service fault included, so the actual
                // cause is found only in InnerException.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Runs after Close as well as after an exception, so a failed call never leaves a
                // factory open.
                client?.Abort();
            }
        }


        /// <summary>
        /// Buscar una lista ContractCategory.
        /// </summary>
        /// <param name="page">página actual.</param>
        /// <param name="size">tamaño de la página.</param>
        /// <returns>ContractCategory lista</returns>
        public async Task<IEnumerable<ContractCategory<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IContractCategory> client = null;
            try
            {
                client = GetFactory();
                var response = await client.CreateChannel().GetList(page, size);
                client.Close();
                return response;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                client?.Abort();
            }
        }


        /// <summary>
        /// Buscar información paginada a partir del id recibido.
        /// </summary>
        /// <param name="page">página actual</param>
        /// <param name="size">item por página</param>
        /// <param name="Id">Id de la tabla, utilizado para basar la consulta en base a él</param>
        public async Task<DataResult<ContractCategory<Guid>>> GetListPaginadoById(int page, int size, Guid Id)
        {
            ChannelFactory<IContractCategory> client = null;
            try
            {
                client = GetFactory();
                // The Id argument is passed as the third parameter. Unlike GetList, the result
                // comes back as a DataResult rather than an IEnumerable.
                var response = await client.CreateChannel().GetListPaginadoById(page, size, Id);
                client.Close();
                return response;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                client?.Abort();
            }
        }


        /// <summary>
        /// Buscar una lista paginada de ContractCategory a partir del identificador recibido.
        /// </summary>
        /// <param name="page">página actual.</param>
        /// <param name="size">tamaño de la página.</param>
        /// <returns>ContractCategory lista paginada</returns>
        public async Task<DataResult<ContractCategory<Guid>>> GetListParent(int page, int size, Guid identifer)
        {
            ChannelFactory<IContractCategory> client = null;
            try
            {
                client = GetFactory();
                // The identifier is forwarded unchanged, and the returned DataResult is handed
                // back without local processing.
                var response = await client.CreateChannel().GetListParent(page, size, identifer);
                client.Close();
                return response;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                client?.Abort();
            }
        }


        /// <summary>
        /// Same signature and arguments as GetListParent, but routed to the service's
        /// GetListParentOption2 operation.
        /// </summary>
        public async Task<DataResult<ContractCategory<Guid>>> GetListParentOption2(int page, int size, Guid identifer)
        {
            ChannelFactory<IContractCategory> client = null;
            try
            {
                client = GetFactory();
                var response = await client.CreateChannel().GetListParentOption2(page, size, identifer);
                client.Close();
                return response;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                client?.Abort();
            }
        }


        /// <summary>
        /// Agregar un ContractCategory.
        /// </summary>
        /// <param name="contract">ContractCategory para crear.</param>
        public async Task<ContractCategory<Guid>> Add(ContractCategory<Guid> contract)
        {
            // Unlike the other methods, GetFactory runs before the try and there is no catch. A
            // factory error arrives wrapped once by GetFactory, and an error from the service call
            // reaches the caller unwrapped.
            var client = GetFactory();
            try
            {
                var response = await client.CreateChannel().Add(contract);
                client.Close();
                return response;
            }
            finally
            {
                // No null check is needed here because client was assigned before the try began.
                client.Abort();
            }
        }


        /// <summary>
        /// Actualizar ContractCategory.
        /// </summary>
        /// <param name="contract">ContractCategory para actualizar.</param>
        public async Task Update(ContractCategory<Guid> contract)
        {
            ChannelFactory<IContractCategory> client = null;
            try
            {
                client = GetFactory();
                await client.CreateChannel().Update(contract);
                client.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                client?.Abort();
            }
        }


        /// <summary>
        /// Eliminar ContractCategory.
        /// </summary>
        /// <param name="contract">ContractCategory para eliminar.</param>
        public async Task Delete(ContractCategory<Guid> contract)
        {
            ChannelFactory<IContractCategory> client = null;
            try
            {
                client = GetFactory();
                await client.CreateChannel().Delete(contract);
                client.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                client?.Abort();
            }
        }

        /// <summary>
        /// Factory de IService.
        /// </summary>
        private ChannelFactory<IContractCategory> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // Unsecured plain HTTP, accepting replies up to MaxReceivedMessageSize bytes,
                    // 1000000 unless the caller changed it.
                    var httpBinding = new BasicHttpBinding(BasicHttpSecurityMode.None) { MaxReceivedMessageSize = MaxReceivedMessageSize };
                    // EndPointService is read on every call, so changing it redirects the next
                    // call and leaves earlier ones unaffected.
                    var cfEndPoint = new EndpointAddress(EndPointService);

                    return new ChannelFactory<IContractCategory>(httpBinding, cfEndPoint);
                }
                // Config path: the named client endpoint supplies the address, binding and limits,
                // so EndPointService and MaxReceivedMessageSize are not used.
                return new ChannelFactory<IContractCategory>(GetNameEndPoint);
            }
            catch (Exception ex)
            {

                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Forwards the list of XML elements as is to the service's CargueArchivo operation,
        /// without validating or altering them locally, and uses the same factory lifecycle and
        /// error wrapping as Update.
        /// </summary>
        public async Task CargueArchivo(List<XElement> xmlElements)
        {
            ChannelFactory<IContractCategory> client = null;
            try
            {
                client = GetFactory();
                await client.CreateChannel().CargueArchivo(xmlElements);
                client.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                client?.Abort();
            }
        }

        /// <summary>
        /// Forwards Token and OverWrite unchanged to the service's InsertXLS operation. The proxy
        /// keeps no record of the token between calls.
        /// </summary>
        public async Task InsertXLS(Guid Token, bool OverWrite)
        {
            ChannelFactory<IContractCategory> client = null;
            try
            {
                client = GetFactory();
                await client.CreateChannel().InsertXLS(Token, OverWrite);
                client.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                client?.Abort();
            }
        }

        private bool IsNetCore { get; set; }
        public string EndPointService { get; set; }
        /// <summary>
        /// Public and read on each GetFactory call, so it can be raised after construction to
        /// accept larger replies. It has no effect on the config path.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// A missing appSettings key returns null, and ToString then throws, which GetFactory
        /// reports as the wrapped configuration error.
        /// </summary>
        private string GetNameEndPoint { get { return ConfigurationManager.AppSettings["AppServer:ContractCategoryProxy"].ToString(); } }
    }
}
