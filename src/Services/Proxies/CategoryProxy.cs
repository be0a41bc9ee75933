/*
 * Gives awaitable get, list, add, update and delete operations for Category<Guid> records by
 * calling a remote ICategory WCF service. Each method gets a new ChannelFactory from GetFactory,
 * calls the service once on a fresh channel, closes the factory on success and aborts it in
 * finally. Unlike the other methods, Delete has no catch, so a failure in its remote call reaches
 * the caller unwrapped. Failures in building the factory are still wrapped by GetFactory.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;

namespace Galsavel.Milefen.Services.Proxies
{
    public class CategoryProxy
    {
        /// <summary>
        /// isNetCore selects how GetFactory builds its binding. maxReceivedMessageSize, in bytes,
        /// is used only on that code-built binding.
        /// </summary>
        public CategoryProxy(bool isNetCore = false, Int32 maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<Category<Guid>> Get(Guid id)
        {
            ChannelFactory<ICategory> client = null;
            try
            {
                client = GetFactory();
                var result = await client.CreateChannel().Get(id);
                client.Close();
                return result;
            }
            catch (Exception ex)
            {
                // Service faults and endpoint problems both arrive under this one message, with
                // the cause in InnerException.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                // Because finally runs after a successful Close as well, Abort is called on every
                // path where a factory exists.
                client?.Abort();
            }
        }
        public async Task<IEnumerable<Category<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ICategory> client = null;
            try
            {
                client = GetFactory();
                var result = await client.CreateChannel().GetList(page, size);
                client.Close();
                return result;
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
        public async Task<Category<Guid>> Add(Category<Guid> contract)
        {
            ChannelFactory<ICategory> client = null;
            try
            {
                client = GetFactory();
                var result = await client.CreateChannel().Add(contract);
                client.Close();
                return result;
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
        public async Task Update(Category<Guid> contract)
        {
            ChannelFactory<ICategory> client = null;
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
        public async Task Delete(Category<Guid> contract)
        {
            // GetFactory is called before the try block, so if it throws, no finally runs and no
            // factory exists to abort.
            var client = GetFactory();
            try
            {
                await client.CreateChannel().Delete(contract);
                client.Close();
            }
            finally
            {
                // client can't be null here, so no null check is needed. Any exception from Delete
                // propagates unchanged after Abort.
                client.Abort();
            }
        }
        private ChannelFactory<ICategory> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // None means messages carry no transport or message security. The receive
                    // limit comes from the property at call time.
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = MaxReceivedMessageSize,
                    };
                    return new ChannelFactory<ICategory>(binding, new EndpointAddress(EndPointService));
                }
                // The string is taken as a client endpoint name from configuration, and that
                // endpoint supplies the binding and address.
                return new ChannelFactory<ICategory>(GetNameEndPoint);

            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }

        }
        private bool IsNetCore { get; set; }
        public String EndPointService { get; set; }
        public Int32 MaxReceivedMessageSize { get; set; }
        private String GetNameEndPoint
        {
            get
            {
                // A missing app setting makes ToString throw NullReferenceException, which
                // GetFactory wraps.
                return ConfigurationManager.AppSettings["AppServer:CategoryProxy"].ToString();
            }
        }

    }
}
