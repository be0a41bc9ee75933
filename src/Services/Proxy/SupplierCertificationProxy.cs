/*
 * Wraps calls to the ISupplierCertification WCF service: each public method builds a fresh
 * ChannelFactory through GetFactory, creates a channel, awaits one operation, closes the factory
 * on success and aborts it in finally, so no factory outlives a call. GetFactory picks either a
 * code-built BasicHttpBinding aimed at EndPointService or a named endpoint from application
 * configuration, per the constructor flag. Most methods rewrap any failure, remote faults
 * included, as a plain Exception with an endpoint-configuration message, while Add and Update let
 * exceptions propagate unchanged.
 */
using Galsavel.Milefen.Core.Contracts.Supplier.Services;
using Galsavel.Milefen.Core.Domain.Supplier;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Galsavel.Milefen.Services.Proxy
{
    public class SupplierCertificationProxy
    {
        /// <summary>
        /// isNetCore selects the code-built binding in GetFactory; maxReceivedMessageSize is
        /// applied only on that path, since the named endpoint takes its limits from configuration.
        /// </summary>
        public SupplierCertificationProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            this.IsNetCore = isNetCore;
            this.MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<Core.Domain.Supplier.SupplierCertification<Guid>> Get(Guid id)
        {
            // Declared outside try so finally can reach it; it stays null if GetFactory throws,
            // which the null-conditional Abort allows.
            ChannelFactory<ISupplierCertification> get = null;
            try
            {
                get = GetFactory();
                // Closing the factory also closes the channel created from it. If the await
                // throws, Close is skipped and the finally Abort releases the factory instead.
                var result = await get.CreateChannel().Get(id);
                get.Close();
                return result;
            }
            catch (Exception ex)
            {
                // Wraps every failure here, including faults returned by the service and timeouts,
                // so callers must read InnerException to learn the real cause.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Runs after a successful Close as well; on an already closed factory Abort has
                // nothing left to release.
                get?.Abort();
            }
        }

        public async Task<IEnumerable<Core.Domain.Supplier.SupplierCertification<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ISupplierCertification> get = null;
            try
            {
                get = GetFactory();
                var result = await get.CreateChannel().GetList(page, size);
                get.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                get?.Abort();
            }
        }

        /// <summary>
        /// obtiene el listado de los certificados por id de proveedor, retornando un con buscador de la forma datatable
        /// </summary>
        /// <param name="page">Página actual</param>
        /// <param name="size">Tamaño de los registros a obtener</param>
        /// <param name="Id">Id del proveedor a entornar</param>
        public async Task<DataResult<Core.Domain.Supplier.SupplierCertification<Guid>>> GetListPaginadoById(int page, int size, Guid Id)
        {
            ChannelFactory<ISupplierCertification> get = null;
            try
            {
                get = GetFactory();
                var result = await get.CreateChannel().GetListPaginadoById(page, size, Id);
                get.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem" , ex);
            }
            finally
            {
                get?.Abort();
            }

        }

        public async Task<DataResult<Core.Domain.Supplier.SupplierCertification<Guid>>> GetListParent(int page, int size,Guid identifer)
        {
            ChannelFactory<ISupplierCertification> get = null;
            try
            {
                get = GetFactory();
                var result = await get.CreateChannel().GetListParent(page, size, identifer);
                get.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                get?.Abort();
            }

        }

        public async Task<DataResult<Core.Domain.Supplier.SupplierCertification<Guid>>> GetListParentOption2(int page, int size, Guid identifer)
        {
            ChannelFactory<ISupplierCertification> get = null;
            try
            {
                get = GetFactory();
                var result = await get.CreateChannel().GetListParentOption2(page, size, identifer);
                get.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                get?.Abort();
            }
        }

        public async Task<Core.Domain.Supplier.SupplierCertification<Guid>> Add(Core.Domain.Supplier.SupplierCertification<Guid> contract)
        {
            // GetFactory is called before try, so a configuration failure propagates directly,
            // already wrapped by GetFactory, and finally never runs with a null factory.
            var add = GetFactory();
            try
            {
                // No catch here: a fault or communication error from Add reaches the caller as
                // thrown, after finally aborts the factory.
                var result = await add.CreateChannel().Add(contract);
                add.Close();
                return result;
            }
            finally
            {
                add.Abort();
            }
        }

        public async Task Update(Core.Domain.Supplier.SupplierCertification<Guid> contract)
        {
            // Like Add, factory creation happens outside try and errors from the call are not
            // rewrapped.
            var update = GetFactory();
            try
            {
                await update.CreateChannel().Update(contract);
                update.Close();
            }
            finally
            {
                update.Abort();
            }
        }

        public async Task Delete(Core.Domain.Supplier.SupplierCertification<Guid> contract)
        {
            ChannelFactory<ISupplierCertification> delete = null;
            try
            {
                // Delete follows the wrapping pattern of the read methods, so its errors arrive as
                // a plain Exception with the cause in InnerException.
                delete = GetFactory();
                await delete.CreateChannel().Delete(contract);
                delete.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                delete?.Abort();
            }
        }

        private ChannelFactory<ISupplierCertification> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // BasicHttpSecurityMode.None means no transport or message security, so
                    // EndPointService must be an http address; this binding rejects an https one.
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    // The int limit is assigned to the binding's long property; replies larger
                    // than this fail on receipt.
                    binding.MaxReceivedMessageSize = this.MaxReceivedMessageSize;
                    // EndPointService must be set before any call on this path; a null value makes
                    // the EndpointAddress constructor throw, which the catch below rewraps.
                    return new ChannelFactory<ISupplierCertification>(binding, new EndpointAddress(EndPointService));
                }
                else
                {
                    // Uses the string as an endpoint configuration name, so a client endpoint with
                    // that name must exist in the application configuration.
                    return new ChannelFactory<ISupplierCertification>(GetNameEndPoint);
                }

            }
            catch (Exception ex)
            {
                // Every creation failure leaves here wrapped, so proxy methods that also wrap
                // produce an exception nested two levels deep.
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        private bool IsNetCore { get; set; }

        /// <summary>
        /// Public and read only on the code-built binding path; ignored when the constructor flag
        /// is false.
        /// </summary>
        public string EndPointService { get; set; }

        private string GetNameEndPoint
        {
            get
            {

                // If the key is missing, the indexer returns null and ToString throws
                // NullReferenceException, which surfaces through GetFactory's catch.
                return ConfigurationManager.AppSettings["AppServer:SupplierCertificationProxy"].ToString();
            }
        }

        public async Task CargueArchivo(List<XElement> xmlElements)
        {
            ChannelFactory<ISupplierCertification> cargue = null;
            try
            {
                cargue = GetFactory();
                await cargue.CreateChannel().CargueArchivo(xmlElements);
                cargue.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);

            }
            finally
            {
                cargue?.Abort();
            }



        }

        public async Task InsertXLS(Guid Token, bool OverWrite)
        {
            ChannelFactory<ISupplierCertification> insert = null;
            try
            {
                insert = this.GetFactory();
                await insert.CreateChannel().InsertXLS(Token, OverWrite);
                insert.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);

            }
            finally
            {
                insert?.Abort();
            }
        }

        /// <summary>
        /// The maximum size, in bytes, of a message that can be received when the binding is built in code.
        /// </summary>
        /// <remarks>The default value is 1,000,000.</remarks>
        public int MaxReceivedMessageSize { get; set; }
    }
}
