/*
 * Forwards team-function reads and writes to a remote ITeamFunction WCF service. Every public
 * method creates a new ChannelFactory through GetFactory, sends one operation on a fresh channel,
 * closes the factory after success and aborts it in finally. Get, GetList, Add and Update rethrow
 * any failure as a generic Exception with an endpoint-configuration message. Delete lets errors
 * through without adding its own wrapper.
 */
using Galsavel.Milefen.Core.Contracts.IFF.Services;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Domain.IFF;

namespace Galsavel.Milefen.Services.Proxies
{
    public class TeamFunctionProxy
    {
        
        /// <summary>
        /// The flag is stored in a property with a private setter, so the transport choice cannot
        /// change later. EndPointService must be assigned separately when isNetCore is true.
        /// </summary>
        public TeamFunctionProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            this.IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        #region Implementation methods to IService<T,Id>
        /// <summary>
        /// Get a Entity by Id
        /// </summary>
        public async Task<TeamFunction<Guid>> Get(Guid id)
        {
            // Null until GetFactory returns; if GetFactory throws, finally sees null and skips the
            // abort.
            ChannelFactory<ITeamFunction> factory = null;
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
                // A GetFactory failure arrives here already wrapped, so it ends up nested two
                // levels deep; remote faults are wrapped once.
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }


        public async Task<IEnumerable<TeamFunction<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ITeamFunction> factory = null;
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

        public async Task<TeamFunction<Guid>> Add(TeamFunction<Guid> contract)
        {
            ChannelFactory<ITeamFunction> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // The reply is a new object deserialized from the service, separate from contract.
                var result = await channel.Add(contract);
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


        public async Task Update(TeamFunction<Guid> contract)
        {
            ChannelFactory<ITeamFunction> factory = null;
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


        /// <summary>
        /// Delete has no try/catch, so its exceptions reach callers unwrapped. The factory is
        /// aborted if the call throws.
        /// </summary>
        public async Task Delete(TeamFunction<Guid> contract)
        {
            // Unlike the other methods, this one calls GetFactory before try, so a factory error
            // skips finally entirely and reaches the caller with only GetFactory's single wrapper.
            // As a result, factory is never null when finally runs.
            var factory = GetFactory();
            try
            {
                var channel = factory.CreateChannel();
                await channel.Delete(contract);
                factory.Close();
            }
            finally
            {
                factory.Abort();
            }


        }
        #endregion


        #region [Private Methods]

        /// <summary>
        /// Creates a new factory on each call and reads the configuration properties at that
        /// moment, so a change to EndPointService or MaxReceivedMessageSize affects only later
        /// requests.
        /// </summary>
        private ChannelFactory<ITeamFunction> GetFactory()
        {
            try
            {
                if (this.IsNetCore)
                {
                    var myBinding = new BasicHttpBinding()
                    {
                        MaxReceivedMessageSize = this.MaxReceivedMessageSize
                    };
                    // EndpointAddress parses the string as a URI; an unset or malformed
                    // EndPointService throws here and is wrapped below.
                    var myEndpoint = new EndpointAddress(this.EndPointService);
                    return new ChannelFactory<ITeamFunction>(myBinding, myEndpoint);
                }
                else
                    return new ChannelFactory<ITeamFunction>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem ", ex);
            }
        }



        #endregion

        private bool IsNetCore { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        public string EndPointService { get; set; }


        private string GetNameEndPoint
        {
            // The setting names a client endpoint element in the configuration file, which
            // supplies its own binding and address. A missing key returns null and ToString
            // throws, and the error surfaces through GetFactory's wrapper.
            get { return ConfigurationManager.AppSettings["AppServer:TeamFunctionProxy"].ToString(); }
        }


    }
}
