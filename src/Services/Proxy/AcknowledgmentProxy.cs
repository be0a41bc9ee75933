using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Galsavel.Milefen.Services.Proxy
{
	/// <summary>
	///	Clase del servicio, para la clase de tipo Acknowledgment.
	/// </summary>
    public class AcknowledgmentProxy
    {	
		/// <summary>
		/// Constructor de la clase.
		/// </summary>
		/// <param name="isNetCore">Indica si se usa la configuración para .NETSTANDARD.</param>
		/// <param name="maxReceivedMessageSize">Tamaño del mensaje.</param>
		public AcknowledgmentProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
		{
			// Selects a code-built BasicHttpBinding with EndPointService when true, or the
			// configured named endpoint when false.
			this.IsNetCore = isNetCore;
			// Only used on the code-built path. The default is 1000000 bytes per received message.
			this.MaxReceivedMessageSize = maxReceivedMessageSize;
		}

        #region properties

		private bool IsNetCore { get; set; }

		/// <summary>
		/// Tamaño del mensaje que un servicio puede recibir.
		/// </summary>
		public int MaxReceivedMessageSize { get; set; }

		/// <summary>
		/// URL del servicio.
		/// </summary>
		public string EndPointService { get; set; }

        #endregion

        /// <summary>
        /// Método para consultar un registro por id.
        /// </summary>
        /// <param name="id">Llave primaria del registro.</param>
        /// <returns>Retorna la instancia del registro solicitado.</returns>
		public async System.Threading.Tasks.Task<Acknowledgment<Guid>> Get(Guid id)
        {
            ChannelFactory<IAcknowledgment> pointService = null;
            try
            {
                // A fresh factory is created per call, so changes to EndPointService or the size
                // take effect on the next call.
                pointService = this.GetFactory();
                var item = await pointService.CreateChannel().Get(id);
                // The factory is closed only after the reply is received.
                pointService.Close();
                return item;
            }
            catch (Exception ex)
            {
                // Wraps any failure in a generic Exception. The real cause is in InnerException.
                throw new Exception("The configuration of en point has problem ", ex);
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
		public async System.Threading.Tasks.Task<IEnumerable<Acknowledgment<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IAcknowledgment> pointService = null;
            try
            {
                pointService = this.GetFactory();
                // Paging semantics belong to the service. Arguments are forwarded as given.
                var item = await pointService.CreateChannel().GetList(page, size);
                pointService.Close();
                return item;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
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
        public async System.Threading.Tasks.Task<Acknowledgment<Guid>> Add(Acknowledgment<Guid> contract)
        {
            // Unlike Get and GetList, Add, Update and Delete let service and configuration
            // exceptions propagate without wrapping.
            var pointService = this.GetFactory();
            try
            {
                // The returned record is the one the service stored, including its assigned key.
                var item = await pointService.CreateChannel().Add(contract);
                pointService.Close();
                return item;
            }
            finally
            {
                pointService.Abort();
            }
        }

        /// <summary>
        /// Método para actualizar un registro.
        /// </summary>
        /// <param name="contract">Instancia del registro a modificar.</param>
        public async System.Threading.Tasks.Task Update(Acknowledgment<Guid> contract)
        {
            var pointService = this.GetFactory();
            try
            {
                await pointService.CreateChannel().Update(contract);
                pointService.Close();
            }
            finally
            {
                pointService.Abort();
            }
        }

        /// <summary>
        /// Método pra borrar un registro
        /// </summary>
        /// <param name="contract">Instancia del registro a borrar</param>
        public async System.Threading.Tasks.Task Delete(Acknowledgment<Guid> contract)
        {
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
        ChannelFactory<IAcknowledgment> GetFactory()
        {
            try
            {
                // EndPointService must be set when this is true. It is not validated here.
                if (this.IsNetCore)
                {
                    var binding = new BasicHttpBinding();
                    binding.MaxReceivedMessageSize = this.MaxReceivedMessageSize;

                    return new ChannelFactory<IAcknowledgment>(binding, new EndpointAddress(this.EndPointService));
                }
                else
                    return new ChannelFactory<IAcknowledgment>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// Nombre del endpoint. 
        /// </summary>
        string GetNameEndPoint => System.Configuration.ConfigurationManager.AppSettings["AppServer:AcknowledgmentProxy"].ToString();
    }
}
