using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Services.Proxies
{
	/// <summary>
	///	Classe del servicio, para la clase de tipo TypeSaleTaxCalculate.
	/// </summary>
    public class TypeSaleTaxCalculateProxy
    {
        /// <summary>
        /// Selects how GetFactory builds the channel. When true, the binding is built in code from
        /// EndPointService and MaxReceivedMessageSize. When false, the named client endpoint in the
        /// application configuration is used.
        /// </summary>
        private bool IsNetCore { get; set; }

        /// <summary>
        /// URL del servicio.
        /// </summary>
        public string EndPointService { get; set; }
        
        /// <summary>
        /// Tamaño del mensaje que un servicio puede recibir.
        /// </summary>
        public int MaxReceivedMessageSize { get; set; } 

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        /// <param name="isNetCore">Indica si se usa la configuración para .NETSTANDARD.</param>
        /// <param name="maxReceivedMessageSize">Tamaño del mensaje.</param>
        public TypeSaleTaxCalculateProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            // Both values are read on every call, so changing them after construction affects the
            // next request.
            this.IsNetCore = isNetCore;
            // The 1000000-byte default only reaches the code-built BasicHttpBinding. In
            // configuration mode, the size comes from the endpoint's binding in the config file.
            this.MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// Método para consultar un registro por id.
        /// </summary>
        /// <param name="id">Llave primaria del registro.</param>
        /// <returns>Retorna la instancia del registro solicitado.</returns>
        public async Task<TypeSaleTaxCalculate<Guid>> Get(Guid id)
        {
            ChannelFactory<ITypeSaleTaxCalculate> pointService = null;
            try
            {
                // A new ChannelFactory is built for every call and closed after it. No channel or
                // factory is shared between calls, so calls on one instance do not share
                // connection state.
                pointService = this.GetFactory();
                var item = await pointService.CreateChannel().Get(id);
                // Close runs only after the awaited reply arrives, so the factory stays open while
                // the request is in flight.
                pointService.Close();
                return item;
            }
            catch (Exception ex)
            {
                // Any failure, whether from configuration, transport or a service fault, is
                // rethrown as a plain Exception with the original kept as InnerException. Callers
                // must inspect InnerException to tell the causes apart.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                pointService?.Abort();
            }
        }

        /// <summary>
        /// Método para obtener una lista paginada
        /// </summary>
        /// <param name="page">Página a mostrar</param>
        /// <param name="size">Tamaño de registros a mostrar</param>
        /// <returns>Retorna la lista de los registros paginados.</returns>
        public async Task<IEnumerable<TypeSaleTaxCalculate<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ITypeSaleTaxCalculate> pointService = null;
            try
            {
                pointService = this.GetFactory();
                // Paging meaning, such as whether the first page is 0 or 1, is decided by the
                // service. The values are passed through unchanged.
                var item = await pointService.CreateChannel().GetList(page, size);
                pointService.Close();
                return item;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                pointService?.Abort();
            }
        }

        /// <summary>
        /// Método para agregar un nuevo registro.
        /// </summary>
        /// <param name="contract">Instancia del registro a agregar.</param>
        /// <returns>Retorna la instancia del registro agregado con su llave.</returns>
        public async Task<TypeSaleTaxCalculate<Guid>> Add(TypeSaleTaxCalculate<Guid> contract)
        {
            ChannelFactory<ITypeSaleTaxCalculate> pointService = null;
            try
            {
                pointService = this.GetFactory();
                // The returned instance is the service's copy with its assigned key, not the
                // object that was passed in.
                var item = await pointService.CreateChannel().Add(contract);
                pointService.Close();
                return item;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                pointService?.Abort();
            }
        }

        /// <summary>
        /// Método para actualizar un registro.
        /// </summary>
        /// <param name="contract">Instancia del registro a modificar.</param>
        public async Task Update(TypeSaleTaxCalculate<Guid> contract)
        {
            ChannelFactory<ITypeSaleTaxCalculate> pointService = null;
            try
            {
                pointService = this.GetFactory();
                await pointService.CreateChannel().Update(contract);
                pointService.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                pointService?.Abort();
            }
        }

        /// <summary>
        /// Método pra borrar un registro
        /// </summary>
        /// <param name="contract">Instancia del registro a borrar</param>
        public async Task Delete(TypeSaleTaxCalculate<Guid> contract)
        {
            ChannelFactory<ITypeSaleTaxCalculate> pointService = null;
            try
            {
                pointService = this.GetFactory();
                await pointService.CreateChannel().Delete(contract);
                pointService.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                pointService?.Abort();
            }
        }

        /// <summary>
        /// Método para obtener el servicio con la url utilizar.
        /// </summary>
        ChannelFactory<ITypeSaleTaxCalculate> GetFactory()
        {
            try
            {
                // EndPointService must be set before calling when this is true. A null address
                // makes the EndpointAddress constructor throw, which is then wrapped below.
                if(this.IsNetCore)
                {
                    // A default BasicHttpBinding has no security mode, so messages travel as plain
                    // HTTP to whatever address EndPointService holds.
                    var binding = new BasicHttpBinding();
                    binding.MaxReceivedMessageSize = this.MaxReceivedMessageSize;
                    return new ChannelFactory<ITypeSaleTaxCalculate>(binding, new EndpointAddress(this.EndPointService));
                }
                else
                    return new ChannelFactory<ITypeSaleTaxCalculate>(GetNameEndPoint);
            }
            catch(Exception ex)
            {
                // This also catches a missing app setting, because reading GetNameEndPoint inside
                // the try throws when the key is absent.
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Nombre del endpoint. 
        /// </summary>
        string GetNameEndPoint => System.Configuration.ConfigurationManager.AppSettings["AppServer:TypeSaleTaxCalculateProxy"].ToString();
    }
}
