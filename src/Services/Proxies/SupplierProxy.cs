/*
 * Forwards supplier operations to a remote ISupplier WCF service, including paging, TIN lookup,
 * the GetListParent variants and the formula calls. Each public method builds its own
 * ChannelFactory through GetFactory, awaits exactly one remote operation on a new channel, closes
 * the factory when that succeeds and aborts it in finally. The only state shared between calls is
 * the three configuration properties, which are read afresh every time a factory is built.
 * Failures normally reach callers as a generic Exception carrying the endpoint-configuration
 * message; Add is the one method that adds no wrapper of its own.
 */
using Galsavel.Milefen.Core.Contracts.Supplier.Services;
using Galsavel.Milefen.Core.Domain.Supplier;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading.Tasks;
namespace Galsavel.Milefen.Services.Proxies
{
    public class SupplierProxy
    {
        /// <summary>
        /// IsNetCore can only be set here. The default of 1000000 is a byte limit on each reply
        /// when the code-built binding is used.
        /// </summary>
        public SupplierProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            this.IsNetCore = isNetCore;
            this.MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        #region Implementation methods to IService<T,Id>
        /// <summary>
        /// Get a Entity by Id
        /// </summary>
        public async Task<Core.Domain.Supplier.Supplier<Guid>> Get(Guid id)
        {
            // Kept outside try so finally can abort it. It stays null when GetFactory throws,
            // which the null-conditional Abort allows for.
            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                var result = await channel.Get(id);
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                // Catches everything, including faults the service returns, and rethrows it under
                // one message. The original error sits in InnerException, nested one level deeper
                // when GetFactory itself failed.
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<DataResult<Core.Domain.Supplier.Supplier<Guid>>> GetListSupplier(int page, int size, bool aprobado)
        {
            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // aprobado is forwarded unchanged with the paging values; nothing is filtered on
                // this side.
                var result = await channel.GetListSupplier(page, size, aprobado);
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<Core.Domain.Supplier.Supplier<Guid>> GetByTIN(string TIN)
        {
            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // TIN is passed through as given, with no trimming or null check here.
                var result = await channel.GetByTIN(TIN);
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }
        public async Task<IEnumerable<Core.Domain.Supplier.Supplier<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                var result = await channel.GetList(page, size);
                factory.Close();
                return result;


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<Core.Domain.Supplier.Supplier<Guid>> Add(Core.Domain.Supplier.Supplier<Guid> contract)
        {

            // GetFactory runs before try, so factory is never null inside finally and no
            // null-conditional is needed. Because there is no catch block, a GetFactory failure
            // reaches the caller wrapped once, and a failure from channel.Add reaches it
            // unwrapped.
            var factory = GetFactory();
            try
            {
                var channel = factory.CreateChannel();
                var result = await channel.Add(contract);
                // Reached only when Add succeeds. If the call fails, the finally block aborts this
                // factory.
                factory.Close();
                return result;
            }
            finally
            {
                // Also runs after a successful Close.
                factory.Abort();
            }

        }

        public async Task SupplierApprove(Core.Domain.Supplier.Supplier<Guid> element)
        {
            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // Nothing is returned, so any change the service makes to the supplier is not
                // reflected back into element.
                await channel.SupplierApprove(element);
                factory.Close();


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }

        }
        public async Task Update(Core.Domain.Supplier.Supplier<Guid> contract)
        {
            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                await channel.Update(contract);
                factory.Close();


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }

        }


        public async Task Delete(Core.Domain.Supplier.Supplier<Guid> contract)
        {
            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                await channel.Delete(contract);
                factory.Close();


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }

        }
        #endregion


        /// <summary>
        /// Private setter: only the constructor decides the transport.
        /// </summary>
        private bool IsNetCore { get; set; }
        /// <summary>
        /// Read only on the IsNetCore path, and by then it must hold an absolute URI; no default is
        /// set.
        /// </summary>
        public string EndPointService { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        #region [Private Methods]

        /// <summary>
        /// Called once per public method, so each request pays for a new factory. Exceptions from
        /// building the binding, the address or the named endpoint are wrapped here, and the
        /// caller's own catch may wrap them again.
        /// </summary>
        private ChannelFactory<ISupplier> GetFactory()
        {
            try
            {
                if (this.IsNetCore)
                {
                    // For example, with the default of 1000000, a reply of 1200000 bytes is
                    // rejected by the binding and the error surfaces wrapped.
                    var myBinding = new BasicHttpBinding()
                    {
                        MaxReceivedMessageSize = this.MaxReceivedMessageSize
                    };
                    var myEndpoint = new EndpointAddress(this.EndPointService);
                    return new ChannelFactory<ISupplier>(myBinding, myEndpoint);
                }
                else
                    return new ChannelFactory<ISupplier>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem ", ex);
            }
        }
        #endregion

        public async Task<DataResult<Core.Domain.Supplier.Supplier<Guid>>> GetListParent(int page, int size, Guid identifier)
        {
            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // identifier is forwarded with the paging values unchanged, and the reply comes
                // back as a DataResult.
                var result = await channel.GetListParent(page, size, identifier);
                factory.Close();
                return result;


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<DataResult<Core.Domain.Supplier.Supplier<Guid>>> GetListParent3(int page, int size, Guid identifier, Guid identifier3, string identifier2)
        {
            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // identifier2 is a string while the other two are Guids. All three are passed
                // positionally in declared order, so the trailing numbers in their names don't
                // reflect their position.
                var result = await channel.GetListParent3(page, size, identifier, identifier3, identifier2);
                factory.Close();
                return result;


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        private string GetNameEndPoint
        {
            // The setting holds the name of a client endpoint element in the configuration file,
            // not an address. That element brings its own binding, so MaxReceivedMessageSize is
            // ignored here. A missing key makes AppSettings return null and ToString throw, and
            // GetFactory wraps that error.
            get { return ConfigurationManager.AppSettings["AppServer:SupplierProxy"].ToString(); }
        }

        public async Task<decimal> Evaluation(Core.Domain.Supplier.Supplier<Guid> supplier)
        {
            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // The decimal comes back from the service; nothing is computed on this side.
                var result = await channel.Evaluation(supplier);
                factory.Close();
                return result;


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<Core.Domain.Supplier.Formula> GetFormula()
        {
            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // Takes no arguments; the formula is whatever the service currently returns.
                var result = await channel.GetFormula();
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }

        }


        public async Task SaveFormula(string formula)
        {

            ChannelFactory<ISupplier> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // The formula string is sent as is; no parsing or validation happens before the
                // call.
                await channel.SaveFormula(formula);
                factory.Close();


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }

        }

    }
}
