using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Services.Proxies
{
	/// <summary>
	///	Classe del servicio, para la clase de tipo TypeSaleTax.
	/// </summary>
    public class TypeSaleTaxProxy
    {
        /// <summary>
        /// When true, the binding and address are built in code from EndPointService. When false,
        /// the named endpoint in the application configuration is used.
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
        public TypeSaleTaxProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            this.IsNetCore = isNetCore;
            // Applied only when the binding is built in code. The default of 1000000 bytes caps
            // each reply at about 1 MB, and larger replies fail on receive.
            this.MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// Método para consultar un registro por id.
        /// </summary>
        /// <param name="id">Llave primaria del registro.</param>
        /// <returns>Retorna la instancia del registro solicitado.</returns>
        public async Task<TypeSaleTax<Guid>> Get(Guid id)
        {
            ChannelFactory<ITypeSaleTax> pointService = null;
            try
            {
                // Each call creates and then closes its own ChannelFactory, so calls on the same
                // instance share no connection state.
                pointService = this.GetFactory();
                var item = await pointService.CreateChannel().Get(id);
                pointService.Close();
                // The item is returned only after the factory is closed.
                return item;
            }
            catch (Exception ex)
            {
                // Every failure becomes a plain Exception carrying the real cause in
                // InnerException, whatever the source.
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
        public async Task<IEnumerable<TypeSaleTax<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ITypeSaleTax> pointService = null;
            try
            {
                pointService = this.GetFactory();
                // Page and size go to the service unchanged. How an empty or out-of-range page is
                // treated is up to the service.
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
        public async Task<TypeSaleTax<Guid>> Add(TypeSaleTax<Guid> contract)
        {
            ChannelFactory<ITypeSaleTax> pointService = null;
            try
            {
                pointService = this.GetFactory();
                // The result is the service-side record with its key, which is separate from the
                // passed contract.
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
        public async Task Update(TypeSaleTax<Guid> contract)
        {
            ChannelFactory<ITypeSaleTax> pointService = null;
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
        public async Task Delete(TypeSaleTax<Guid> contract)
        {
            // Here exceptions reach the caller as thrown, without the wrapping used by the other
            // methods.
            var pointService = this.GetFactory();
            try
            {
                await pointService.CreateChannel().Delete(contract);
                pointService.Close();
            }
            finally
            {
                pointService.Abort();
            }
        }

        /// <summary>
        /// Método para obtener el servicio con la url utilizar.
        /// </summary>
        ChannelFactory<ITypeSaleTax> GetFactory()
        {
            try
            {
                // Requires EndPointService to hold an absolute address when true.
                if(this.IsNetCore)
                {
                    var binding = new BasicHttpBinding();
                    binding.MaxReceivedMessageSize = this.MaxReceivedMessageSize;
                    return new ChannelFactory<ITypeSaleTax>(binding, new EndpointAddress(this.EndPointService));
                }
                else
                    return new ChannelFactory<ITypeSaleTax>(GetNameEndPoint);
            }
            catch(Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Nombre del endpoint. 
        /// </summary>
        string GetNameEndPoint => System.Configuration.ConfigurationManager.AppSettings["AppServer:TypeSaleTaxProxy"].ToString();
    }
}
