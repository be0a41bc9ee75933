/*
 * Acts as a per-call WCF client for ICertification. Each method obtains a new ChannelFactory from
 * GetFactory, awaits one operation on a fresh channel, closes the factory on success and aborts it
 * in finally. Get and GetList wrap every failure in a plain Exception. Add, Update and Delete
 * build the factory before their try and let errors from the call pass through unwrapped.
 */
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using Galsavel.Milefen.Core.Domain.IFF;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace Galsavel.Milefen.Services.Proxy
{

    public class CertificationProxy
    {

        /// <summary>
        /// The binding choice is fixed here because the IsNetCore setter is private. The
        /// 1000000-byte default limit and EndPointService matter only when isNetCore is true.
        /// </summary>
        public CertificationProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }

        public async Task<Certification<Guid>> Get(Guid id)
        {
            // Kept null until GetFactory succeeds, so Abort in finally is skipped if construction
            // fails.
            ChannelFactory<ICertification> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().Get(id);
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<IEnumerable<Certification<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ICertification> factory = null;
            try
            {
                factory = GetFactory();
                var result = await factory.CreateChannel().GetList(page, size);
                factory.Close();
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<Certification<Guid>> Add(Certification<Guid> contract)
        {
            // Obtained before the try, so a GetFactory failure reaches the caller with one wrapper
            // and no Abort. Failures from the Add call itself are not wrapped.
            ChannelFactory<ICertification> factory = GetFactory();
            try
            {
                var result = await factory.CreateChannel().Add(contract);
                factory.Close();
                return result;
            }
            finally
            {
                factory.Abort();
            }
        }

        public async Task Update(Certification<Guid> contract)
        {
            ChannelFactory<ICertification> factory = GetFactory();
            try
            {
                await factory.CreateChannel().Update(contract);
                factory.Close();
            }
            finally
            {
                factory.Abort();
            }
        }

        /// <summary>
        /// If Delete throws, Close is skipped and the factory is aborted.
        /// </summary>
        public async Task Delete(Certification<Guid> contract)
        {
            ChannelFactory<ICertification> factory = GetFactory();
            try
            {
                await factory.CreateChannel().Delete(contract);
                factory.Close();
            }
            finally
            {
                factory.Abort();
            }
        }
        /// <summary>
        /// Builds a new factory on every call. With IsNetCore it pairs an unsecured
        /// BasicHttpBinding, limited by MaxReceivedMessageSize, with the EndPointService address.
        /// Otherwise it loads the configuration endpoint named in appSettings. Any construction
        /// error is wrapped once here.
        /// </summary>
        private ChannelFactory<ICertification> GetFactory()
        {
            try
            {
                if (IsNetCore)
                {
                    var basicBinding = new BasicHttpBinding(BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = MaxReceivedMessageSize
                    };

                    return new ChannelFactory<ICertification>(
                        basicBinding,
                        new EndpointAddress(EndPointService));
                }
                else
                    return new ChannelFactory<ICertification>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception("The configuration of en point has problem ", ex);
            }
        }

        private bool IsNetCore { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        public string EndPointService { get; set; }
        /// <summary>
        /// A missing appSettings key makes ToString throw on null, and GetFactory reports that as a
        /// configuration failure.
        /// </summary>
        private string GetNameEndPoint => ConfigurationManager.AppSettings["AppServer:CertificationProxy"].ToString();
    }
}
