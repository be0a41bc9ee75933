/*
 * Forwards team operations to a remote ITeam WCF service, building and discarding a ChannelFactory
 * for every call. Each public method gets its factory from GetFactory, awaits one remote operation
 * on a new channel, closes the factory after success and aborts it in finally. The constructor
 * flag decides the transport: either a BasicHttpBinding built in code with EndPointService as the
 * address, or a named endpoint from the configuration file.
 */
using Galsavel.Milefen.Core.Contracts.Team.Services;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Domain.Team;

namespace Galsavel.Milefen.Services.Proxies
{
    public class TeamProxy
    {
        
        /// <summary>
        /// maxReceivedMessageSize caps each reply in bytes, and applies only to the code-built
        /// binding; the default allows replies of up to 1000000 bytes.
        /// </summary>
        public TeamProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            this.IsNetCore = isNetCore;
            this.MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        #region Implementation methods to IService<T,Id>
        /// <summary>
        /// Get a Entity by Id
        /// </summary>
        public async Task<Team<Guid>> Get(Guid id)
        {
            // Stays null if GetFactory throws, which is why finally calls Abort
            // null-conditionally.
            ChannelFactory<ITeam> factory = null;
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
                // Whatever failed, the caller sees this message and must look in InnerException; a
                // GetFactory error is nested one level deeper.
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }


        public async Task<IEnumerable<Team<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ITeam> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // page and size reach the service unchanged.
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

        public async Task<Team<Guid>> Add(Team<Guid> contract)
        {
            ChannelFactory<ITeam> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // The returned team is deserialized from the reply and is a different object from
                // contract.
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


        public async Task Update(Team<Guid> contract)
        {
            ChannelFactory<ITeam> factory = null;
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
        /// Delete has no try/catch, so its errors propagate unwrapped and the factory is aborted
        /// when the call throws.
        /// </summary>
        public async Task Delete(Team<Guid> contract)
        {
            // GetFactory runs outside try, so its errors skip finally and carry only GetFactory's
            // own wrapper. Once past this line, factory is never null.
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
        /// Reads IsNetCore, MaxReceivedMessageSize and EndPointService on every call, so property
        /// changes made after construction take effect on the next request.
        /// </summary>
        private ChannelFactory<ITeam> GetFactory()
        {
            try
            {
                if (this.IsNetCore)
                {
                    var myBinding = new BasicHttpBinding()
                    {
                        MaxReceivedMessageSize = this.MaxReceivedMessageSize
                    };
                    // EndpointAddress parses the string as a URI, so an unset or malformed
                    // EndPointService throws here.
                    var myEndpoint = new EndpointAddress(this.EndPointService);
                    return new ChannelFactory<ITeam>(myBinding, myEndpoint);
                }
                else
                    return new ChannelFactory<ITeam>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem ", ex);
            }
        }



        #endregion

        private bool IsNetCore { get; set; }
        public string EndPointService { get; set; }
        public int MaxReceivedMessageSize { get; set; }


        private string GetNameEndPoint
        {
            // Names a client endpoint element in the configuration file rather than giving an
            // address. A missing key returns null and ToString throws, and GetFactory wraps that
            // error.
            get { return ConfigurationManager.AppSettings["AppServer:TeamProxy"].ToString(); }
        }


    }
}
