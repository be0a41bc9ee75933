/*
 * Sends CompanyAddress<Guid> requests to a remote ICompanyAddress WCF service. Besides get, add,
 * update and delete, it offers three kinds of listing: plain paging, paging under a parent id, and
 * paging driven by a QueryDefinition. Each public method gets a new ChannelFactory from
 * GetFactory, creates one channel, awaits a single remote operation, closes the factory on success
 * and aborts it in finally. Every method turns any failure into a plain Exception with a fixed
 * message and keeps the original as InnerException. GetFactory reads the three properties on each
 * call, and nothing else is shared between calls.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Contracts.Company.Services;
using Galsavel.Milefen.Core.Domain.Company;
using Galsavel.Standard.Data;
using Galsavel.Milefen.Core.Infrastructure;

namespace Galsavel.Milefen.Services.Proxies
{
    public class CompanyAddressProxy
    {
        /// <summary>
        /// isNetCore has a private setter, so it is fixed once the object is built.
        /// maxReceivedMessageSize is in bytes and stays changeable through its public property.
        /// </summary>
        public CompanyAddressProxy(bool isNetCore = false, Int32 maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        public async Task<CompanyAddress<Guid>> Get(Guid id)
        {
            ChannelFactory<ICompanyAddress> client = null;
            try
            {
                client = GetFactory();
                var result = await client.CreateChannel().Get(id);
                // Close is reached only on success; when the remote call throws, the finally block
                // aborts the factory.
                client.Close();
                return result;
            }
            catch (Exception ex)
            {
                // The same message covers endpoint setup errors and errors raised by the service,
                // so callers have to inspect InnerException.
                throw new Exception("The configuration of en point has problem", ex);
            }
            finally
            {
                // This runs after a successful Close too, so Abort is called on every path where a
                // factory was created.
                client?.Abort();
            }
        }
        public async Task<IEnumerable<CompanyAddress<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ICompanyAddress> client = null;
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

        /// <summary>
        /// The Guid is sent as the third argument together with page and size, and the service's
        /// DataResult is returned as it is.
        /// </summary>
        public async Task<DataResult<CompanyAddress<Guid>>> GetListParent(int page, int size, Guid id)
        {
            ChannelFactory<ICompanyAddress> client = null;
            try
            {
                client = GetFactory();
                var result = await client.CreateChannel().GetListParent(page, size, id);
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
        /// <summary>
        /// definition goes to the service unchanged, and a null value is passed on without any
        /// check here.
        /// </summary>
        public async Task<DataResult<CompanyAddress<Guid>>> GetListPaging(int page, int size, QueryDefinition definition)
        {
            ChannelFactory<ICompanyAddress> client = null;
            try
            {
                client = GetFactory();
                // The public name GetListPaging maps to the contract's GetListPagingAsync. Like
                // the other methods, it awaits that call and closes the factory before returning.
                var result = await client.CreateChannel().GetListPagingAsync(page, size, definition);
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
        public async Task<CompanyAddress<Guid>> Add(CompanyAddress<Guid> contract)
        {
            ChannelFactory<ICompanyAddress> client = null;
            try
            {
                client = GetFactory();
                // The caller receives the object returned by the service, not the contract
                // instance that was passed in.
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
        public async Task Update(CompanyAddress<Guid> contract)
        {
            ChannelFactory<ICompanyAddress> client = null;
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
        public async Task Delete(CompanyAddress<Guid> contract)
        {
            ChannelFactory<ICompanyAddress> client = null;
            try
            {
                client = GetFactory();
                // Unlike the other operations, Delete gets no special handling here: a failure is
                // wrapped with the same message and the factory is aborted in finally.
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
        private ChannelFactory<ICompanyAddress> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    // No transport or message security is configured. MaxReceivedMessageSize is
                    // read from the property each time a factory is built.
                    var binding = new BasicHttpBinding(BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = MaxReceivedMessageSize,
                    };
                    // EndPointService has to hold a valid address on this path. If it doesn't,
                    // EndpointAddress throws and the catch wraps that error.
                    return new ChannelFactory<ICompanyAddress>(binding, new EndpointAddress(EndPointService));
                }
                // The app setting value is treated as the name of a client endpoint in
                // configuration, which then supplies the binding and address.
                return new ChannelFactory<ICompanyAddress>(GetNameEndPoint);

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
                // A missing key makes ToString throw NullReferenceException, which GetFactory
                // wraps and the calling method then wraps again.
                return ConfigurationManager.AppSettings["AppServer:CompanyAddressProxy"].ToString();
            }
        }

    }
}
