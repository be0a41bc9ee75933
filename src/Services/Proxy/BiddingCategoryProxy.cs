using Galsavel.Milefen.Core.Contracts.Bidding.Services;
using Galsavel.Milefen.Core.Domain.Bidding;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Linq;

namespace Galsavel.Milefen.Services.Proxy
{
	/// <summary>
	///	Clase del servicio, para la clase de tipo BiddingCategory.
	/// </summary>
    public class BiddingCategoryProxy
    {	
        #region properties

		/// <summary>
		/// When true, the binding and address are built in code. When false, the named endpoint
		/// from application configuration is used.
		/// </summary>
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
		/// Constructor de la clase.
		/// </summary>
		/// <param name="isNetCore">Indica si se usa la configuración para .NETSTANDARD.</param>
		/// <param name="maxReceivedMessageSize">Tamaño del mensaje.</param>
		public BiddingCategoryProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
		{
			this.IsNetCore = isNetCore;
			// Only the code-built binding uses this value. The 1000000-byte default limits reply
			// size, which matters for large lists.
			this.MaxReceivedMessageSize = maxReceivedMessageSize;
		}
        
        /// <summary>
        /// Método para consultar un registro por id.
        /// </summary>
        /// <param name="id">Llave primaria del registro.</param>
        /// <returns>Retorna la instancia del registro solicitado.</returns>
		public async System.Threading.Tasks.Task<BiddingCategory<Guid>> Get(Guid id)
        {
            ChannelFactory<IBiddingCategory> pointService = null;
            try
            {
                // Each call builds its own ChannelFactory and closes it after the awaited reply.
                pointService = this.GetFactory();
                var item = await pointService.CreateChannel().Get(id);
                pointService.Close();
                return item;
            }
            catch (Exception ex)
            {
                // All failures surface as a generic Exception. The original error is kept as
                // InnerException.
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
		public async System.Threading.Tasks.Task<IEnumerable<BiddingCategory<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IBiddingCategory> pointService = null;
            try
            {
                pointService = this.GetFactory();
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
		/// Método para obtener una lista paginada
		/// </summary>
		/// <param name="page">Página a mostrar</param>
		/// <param name="size">Tamaño de registros a mostrar</param>
		/// <returns>Retorna la lista de los registros paginados.</returns>
		public async System.Threading.Tasks.Task<DataResult<BiddingCategory<Guid>>> GetListPaginadoById(int page, int size, Guid Id)
		{
			ChannelFactory<IBiddingCategory> pointService = null;
			try
			{
				pointService = this.GetFactory();
				// Returns a DataResult rather than a bare list. What Id filters on and how paging
				// works are defined by the service.
				var item = await pointService.CreateChannel().GetListPaginadoById(page, size, Id);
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
		/// Forwards page, size and identifer unchanged and returns the service's DataResult.
		/// Failures are wrapped like the other calls.
		/// </summary>
		public async System.Threading.Tasks.Task<DataResult<BiddingCategory<Guid>>> GetListParent(int page, int size, Guid identifer)
		{
			ChannelFactory<IBiddingCategory> pointService = null;
			try
			{
				pointService = this.GetFactory();
				var item = await pointService.CreateChannel().GetListParent(page, size, identifer);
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
		/// Same pass-through shape as GetListParent but calls a separate service operation, so the
		/// two can return different results for the same arguments.
		/// </summary>
		public async System.Threading.Tasks.Task<DataResult<BiddingCategory<Guid>>> GetListParentOption2(int page, int size, Guid identifer)
		{
			ChannelFactory<IBiddingCategory> pointService = null;
			try
			{
				pointService = this.GetFactory();
				var item = await pointService.CreateChannel().GetListParentOption2(page, size, identifer);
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
		public async System.Threading.Tasks.Task<BiddingCategory<Guid>> Add(BiddingCategory<Guid> contract)
        {
            // Add has no try/catch, so callers see the service or configuration exception itself
            // rather than the wrapped one.
            var pointService = this.GetFactory();
            try
            {
                // The returned record is the service's stored copy with its key.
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
        public async System.Threading.Tasks.Task Update(BiddingCategory<Guid> contract)
        {
            ChannelFactory<IBiddingCategory> pointService = null;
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
        public async System.Threading.Tasks.Task Delete(BiddingCategory<Guid> contract)
        {
            ChannelFactory<IBiddingCategory> pointService = null;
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
        ChannelFactory<IBiddingCategory> GetFactory()
        {
            try
            {
                // EndPointService must hold the service address before any call when this is true.
                if (this.IsNetCore)
                {
                    var binding = new BasicHttpBinding();
                    binding.MaxReceivedMessageSize = this.MaxReceivedMessageSize;
                    return new ChannelFactory<IBiddingCategory>(binding, new EndpointAddress(this.EndPointService));
                }
                else
                    return new ChannelFactory<IBiddingCategory>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

		/// <summary>
		/// Sends the given XML elements to the service in one request. On the code-built path, the
		/// request is sent under the same binding, with MaxReceivedMessageSize as set.
		/// </summary>
		public async System.Threading.Tasks.Task CargueArchivo(List<XElement> xmlElements)
		{
			ChannelFactory<IBiddingCategory> pointService = null;
			try
			{
				pointService = this.GetFactory();
				// The factory is closed only after the upload call completes.
				await pointService.CreateChannel().CargueArchivo(xmlElements);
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
		/// Forwards the token and the overwrite flag unchanged. What the token refers to and what
		/// overwriting replaces are decided by the service.
		/// </summary>
		public async System.Threading.Tasks.Task InsertXLS(Guid Token, bool OverWrite)
		{
			ChannelFactory<IBiddingCategory> pointService = null;
			try
			{
				pointService = this.GetFactory();
				await pointService.CreateChannel().InsertXLS(Token, OverWrite);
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
		/// Nombre del endpoint. 
		/// </summary>
		string GetNameEndPoint => System.Configuration.ConfigurationManager.AppSettings["AppServer:BiddingCategoryProxy"].ToString();
    }
}
