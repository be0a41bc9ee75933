/*
 * Sends reads and writes of purchase order supplier statuses to a WCF service through a new
 * channel factory on every call. GetFactory picks the binding once per call, based on the flag
 * fixed in the constructor. It builds the binding in code for isNetCore, otherwise it uses a
 * configured endpoint named in appSettings. Get, GetList and Add close the factory on success and
 * abort it in finally. Update and Delete rely on a using block instead. Every public method
 * reports failures as a plain Exception with a fixed message and the real error inside.
 */
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Services.Proxies
{
    public class PurchaseOrderSupplierStatusProxy
    {
        /// <summary>
        /// The size limit can also be changed later through the public property. GetFactory reads
        /// it again on each call.
        /// </summary>
        public PurchaseOrderSupplierStatusProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<PurchaseOrderSupplierStatus<Guid>> Get(Guid id)
        {
            ChannelFactory<IPurchaseOrderSupplierStatus> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                // Close runs only on success; when the call throws, the factory is aborted, and
                // the caller receives the generic wrapper exception.
                var result = await channelFactory.CreateChannel().Get(id);
                channelFactory.Close();
                return result;
            }
            catch (Exception ex)
            {
                // A service fault, a timeout and a bad endpoint setting all look the same at this
                // level; only InnerException tells them apart.
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                channelFactory?.Abort();
            }
        }

        public async Task<IEnumerable<PurchaseOrderSupplierStatus<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<IPurchaseOrderSupplierStatus> channelFactory = null;
            try
            {
                // page and size are forwarded unchanged, so paging rules, including what zero or
                // negative values mean, belong to the service.
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().GetList(page, size);
                channelFactory.Close();
                return result;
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

        public async Task<PurchaseOrderSupplierStatus<Guid>> Add(PurchaseOrderSupplierStatus<Guid> contract)
        {
            ChannelFactory<IPurchaseOrderSupplierStatus> channelFactory = null;
            try
            {
                channelFactory = GetFactory();
                var result = await channelFactory.CreateChannel().Add(contract);
                channelFactory.Close();
                return result;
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

        public async Task Update(PurchaseOrderSupplierStatus<Guid> contract)
        {
            try
            {
                // The using block disposes the factory even when Update throws, as the finally
                // blocks of the read and add paths above do.
                using (var channelFactory = GetFactory())
                {
                    await channelFactory.CreateChannel().Update(contract);
                    channelFactory.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
        }
        public async Task Delete(PurchaseOrderSupplierStatus<Guid> contract)
        {
            try
            {
                using (var channelFactory = GetFactory())
                {
                    await channelFactory.CreateChannel().Delete(contract);
                    channelFactory.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem", ex);
            }
        }
        /// <summary>
        /// Nothing is cached. A change to EndPointService or MaxReceivedMessageSize therefore takes
        /// effect on the next public call.
        /// </summary>
        private ChannelFactory<IPurchaseOrderSupplierStatus> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var binding = new BasicHttpBinding();
                    binding.MaxReceivedMessageSize = MaxReceivedMessageSize;
                    // A null EndPointService makes the EndpointAddress constructor throw, and the
                    // catch below wraps that error.
                    return new ChannelFactory<IPurchaseOrderSupplierStatus>(binding, new EndpointAddress(EndPointService));
                }
                return new ChannelFactory<IPurchaseOrderSupplierStatus>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        /// <summary>
        /// The setter is private and is used only by the constructor, so a proxy cannot switch
        /// between the two endpoint sources after it is built.
        /// </summary>
        private bool IsNetCore { get; set; }
        public string EndPointService { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        private string GetNameEndPoint => System.Configuration.ConfigurationManager.AppSettings["AppServer:PurchaseOrderSupplierStatusProxy"].ToString();
    }
}
