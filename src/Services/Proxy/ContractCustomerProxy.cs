/*
 * Exposes the IContractCustomer WCF service as async methods. They cover a single read, plain and
 * paged list reads, create, update and delete, plus CargueArchivo and InsertXLS uploads. Every
 * method follows one pattern: build a fresh ChannelFactory through GetFactory, create a channel,
 * await one remote call, close the factory on success and abort it in finally. Nothing but the
 * three settings is shared between calls. GetFactory uses an unsecured basic HTTP binding aimed at
 * EndPointService when IsNetCore is set, and otherwise a config-file endpoint named in
 * appSettings. Errors are rewrapped as a plain Exception with a fixed message everywhere except
 * Add.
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
    /// Representa el objeto proxy ContractCustomer
    /// </summary>
    public class ContractCustomerProxy
    {
        /// <summary>
        /// Stores only the binding choice and the reply size cap. EndPointService must be set
        /// separately before use when isNetCore is true.
        /// </summary>
        public ContractCustomerProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        
        /// <summary>
        /// Buscar un ContractCustomer por Id.
        /// </summary>
        /// <param name="id">Id de ContractCustomer</param>
        /// <returns>ContractCustomer</returns>
        public async Task<ContractCustomer<Guid>> Get(Guid id)
        {
            // Null until GetFactory succeeds, so the finally block guards Abort with the
            // null-conditional operator.
            ChannelFactory<IContractCustomer> client = null;
            try
            {
                client = GetFactory();
                var response = await client.CreateChannel().Get(id);
                client.Close();
                return response;
            }
            catch (Exception ex)
            {
                // Any failure, including a fault returned by the service, is replaced by this
                // fixed message, and the cause is kept only as InnerException.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Runs on success and on failure alike, so every factory created for the call is
                // shut down before the method completes.
                client?.Abort();
            }
        }


        /// <summary>
        /// Buscar una lista ContractCustomer.
        /// </summary>
        /// <param name="page">página actual.</param>
        /// <param name="size">tamaño de la página.</param>
        /// <returns>ContractCustomer lista</returns>
        public async Task<IEnumerable<ContractCustomer<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IContractCustomer> client = null;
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
        /// Buscar una lista paginada de ContractCustomer a partir del identificador recibido.
        /// </summary>
        /// <param name="page">página actual.</param>
        /// <param name="size">tamaño de la página.</param>
        /// <returns>ContractCustomer lista paginada</returns>
        public async Task<DataResult<ContractCustomer<Guid>>> GetListParent(int page, int size, Guid identifer)
        {
            ChannelFactory<IContractCustomer> client = null;
            try
            {
                client = GetFactory();
                // This three-argument overload calls the service's GetListParent operation with
                // the identifier unchanged.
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
        /// Same arguments as the three-argument GetListParent, but sent to the service's
        /// GetListParentOption2 operation.
        /// </summary>
        public async Task<DataResult<ContractCustomer<Guid>>> GetListParentOption2(int page, int size, Guid identifer)
        {
            ChannelFactory<IContractCustomer> client = null;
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
        /// Buscar información completa en contract customer
        /// </summary>
        /// <param name="page">página actual.</param>
        /// <param name="size">tamaño de la página.</param>
        public async Task<DataResult<ContractCustomer<Guid>>> GetListParent(int page, int size, Guid id,Guid id3, string id2)
        {
            ChannelFactory<IContractCustomer> client = null;
            try
            {
                client = GetFactory();
                // This five-argument overload of GetListParent calls GetListParent2, passing page,
                // size, id, id3 and id2 in that order. Overload resolution by argument count
                // decides which service operation runs.
                var response = await client.CreateChannel().GetListParent2(page, size, id, id3, id2);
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
        /// Agregar un ContractCustomer.
        /// </summary>
        /// <param name="contract">ContractCustomer para crear.</param>
        public async Task<ContractCustomer<Guid>> Add(ContractCustomer<Guid> contract)
        {
            // GetFactory is called outside the try and there is no catch. Factory errors come
            // wrapped once by GetFactory, and errors from the service call reach the caller
            // unwrapped.
            var client = GetFactory();
            try
            {
                var response = await client.CreateChannel().Add(contract);
                client.Close();
                return response;
            }
            finally
            {
                // client is always assigned before the try here, so Abort needs no null check.
                client.Abort();
            }
        }


        /// <summary>
        /// Actualizar ContractCustomer.
        /// </summary>
        /// <param name="contract">ContractCustomer para actualizar.</param>
        public async Task Update(ContractCustomer<Guid> contract)
        {
            ChannelFactory<IContractCustomer> client = null;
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
        /// Eliminar ContractCustomer.
        /// </summary>
        /// <param name="contract">ContractCustomer para eliminar.</param>
        public async Task Delete(ContractCustomer<Guid> contract)
        {
            ChannelFactory<IContractCustomer> client = null;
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
        private ChannelFactory<IContractCustomer> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // Unsecured plain HTTP with the reply size cap from MaxReceivedMessageSize,
                    // 1000000 bytes by default.
                    var httpBinding = new BasicHttpBinding(BasicHttpSecurityMode.None) { MaxReceivedMessageSize = MaxReceivedMessageSize };
                    // A null or malformed EndPointService makes this constructor throw, and the
                    // catch below wraps that error.
                    var cfEndPoint = new EndpointAddress(EndPointService);

                    return new ChannelFactory<IContractCustomer>(httpBinding, cfEndPoint);
                }
                // Config path: the address, binding and limits come from the client endpoint named
                // by GetNameEndPoint, and the other two settings are unused.
                return new ChannelFactory<IContractCustomer>(GetNameEndPoint);
            }
            catch (Exception ex)
            {

                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Passes the XML element list unchanged to the service's CargueArchivo operation. It does
        /// no local validation and uses the same wrap-and-abort handling as Update.
        /// </summary>
        public async Task CargueArchivo(List<XElement> xmlElements)
        {
            ChannelFactory<IContractCustomer> client = null;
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
        /// Forwards Token and OverWrite as received to the service's InsertXLS operation, using the
        /// same wrap-and-abort handling as Update.
        /// </summary>
        public async Task InsertXLS(Guid Token, bool OverWrite)
        {
            ChannelFactory<IContractCustomer> client = null;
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
        /// Public and read on every GetFactory call, so a larger value set after construction
        /// applies from the next call, but only on the IsNetCore path.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; }
        /// <summary>
        /// A missing appSettings key gives null, and ToString then throws, which GetFactory turns
        /// into the wrapped configuration error.
        /// </summary>
        private string GetNameEndPoint { get { return ConfigurationManager.AppSettings["AppServer:ContractCustomerProxy"].ToString(); } }
    }
}
