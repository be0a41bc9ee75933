/*
 * Wraps the ICompanyTypeLicense WCF service contract so that each read, create, update or delete
 * runs on its own short-lived channel factory. Every public method asks GetFactory for a new
 * ChannelFactory, creates one channel, awaits a single remote call, closes the factory and returns
 * the result. The finally block then aborts the factory whether the call succeeded or not.
 * GetFactory chooses between a code-built basic HTTP binding, used when IsNetCore is set, and a
 * named client endpoint read from the config file. Any failure reaches the caller as a plain
 * Exception with one fixed message, and the real cause is its InnerException.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;

namespace Galsavel.Milefen.Services.Proxy
{
    /// <summary>
    /// Representa el objeto proxy CompanyTypeLicense
    /// </summary>
    public class CompanyTypeLicenseProxy
    {
        /// <summary>
        /// Both values are only stored here for GetFactory, and they matter only on the IsNetCore
        /// path, where 1000000 is the largest reply in bytes the code-built binding accepts.
        /// EndPointService is not set by the constructor, so it must be assigned before the first
        /// call when isNetCore is true.
        /// </summary>
        public CompanyTypeLicenseProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// Buscar un CompanyTypeLicense por Id.
        /// </summary>
        /// <param name="id">Id de CompanyTypeLicense</param>
        /// <returns>CompanyTypeLicense</returns>
        public async Task<CompanyTypeLicense<Guid>> Get(Guid id)
        {
            // Declared outside the try so the finally block can reach it. It stays null if
            // GetFactory throws, which is why Abort is called with the null-conditional operator.
            ChannelFactory<ICompanyTypeLicense> client = null;
            try
            {
                client = GetFactory();
                var response = await client.CreateChannel().Get(id);
                // Reached only when the awaited remote call returned normally.
                client.Close();
                return response;
            }
            catch (Exception ex)
            {
                // Every failure is rewrapped with this one message, whether it came from
                // GetFactory, the channel or a fault sent back by the service. Callers must read
                // InnerException to learn the cause, and an error from GetFactory arrives wrapped
                // twice.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                // Runs after a successful Close and after an exception alike, so a factory left
                // open by a failed call is still torn down.
                client?.Abort();
            }
        }


        /// <summary>
        /// Buscar una lista CompanyTypeLicense.
        /// </summary>
        /// <param name="page">página actual.</param>
        /// <param name="size">tamaño de la página.</param>
        /// <returns>CompanyTypeLicense lista</returns>
        public async Task<IEnumerable<CompanyTypeLicense<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ICompanyTypeLicense> client = null;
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
        /// Agregar un CompanyTypeLicense.
        /// </summary>
        /// <param name="contract">CompanyTypeLicense para crear.</param>
        public async Task<CompanyTypeLicense<Guid>> Add(CompanyTypeLicense<Guid> contract)
        {
            ChannelFactory<ICompanyTypeLicense> client = null;
            try
            {
                client = GetFactory();
                var response = await client.CreateChannel().Add(contract);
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
        /// Actualizar CompanyTypeLicense.
        /// </summary>
        /// <param name="contract">CompanyTypeLicense para actualizar.</param>
        public async Task Update(CompanyTypeLicense<Guid> contract)
        {
            ChannelFactory<ICompanyTypeLicense> client = null;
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
        /// Eliminar CompanyTypeLicense.
        /// </summary>
        /// <param name="contract">CompanyTypeLicense para eliminar.</param>
        public async Task Delete(CompanyTypeLicense<Guid> contract)
        {
            ChannelFactory<ICompanyTypeLicense> client = null;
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
        private ChannelFactory<ICompanyTypeLicense> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // SecurityMode None means plain HTTP with neither transport nor message
                    // security. The reply size cap from the constructor applies only on this path.
                    var httpBinding = new BasicHttpBinding(BasicHttpSecurityMode.None) { MaxReceivedMessageSize = MaxReceivedMessageSize };
                    // A null or malformed EndPointService makes the EndpointAddress constructor
                    // throw, and the catch below wraps that error.
                    var cfEndPoint = new EndpointAddress(EndPointService);

                    return new ChannelFactory<ICompanyTypeLicense>(httpBinding, cfEndPoint);
                }
                // On this path the binding, address and size limits all come from the config-file
                // client endpoint whose name GetNameEndPoint reads from appSettings.
                return new ChannelFactory<ICompanyTypeLicense>(GetNameEndPoint);
            }
            catch (Exception ex)
            {

                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Read on every GetFactory call. Because it is private, it can only be set through the
        /// constructor.
        /// </summary>
        private int MaxReceivedMessageSize { get; set; }
        private bool IsNetCore { get; set; }
        public string EndPointService { get; set; }
        /// <summary>
        /// A missing appSettings key yields null, and ToString then throws a
        /// NullReferenceException. GetFactory reports that as the configuration error.
        /// </summary>
        private string GetNameEndPoint { get { return ConfigurationManager.AppSettings["AppServer:CompanyTypeLicenseProxy"].ToString(); } }
    }
}
