/*
 * Forwards team-member operations to a remote ITeamMember WCF service, each on its own short-lived
 * ChannelFactory. Public methods call GetFactory, open one channel, await a single operation,
 * close the factory when it succeeds and abort it in finally. When the constructor flag is set,
 * GetFactory uses a BasicHttpBinding built in code and aimed at EndPointService; otherwise it uses
 * a named client endpoint from the configuration file. Delete is the only method that does not
 * wrap failures in the generic endpoint-configuration Exception.
 */
using Galsavel.Milefen.Core.Contracts.Team.Services;
using Galsavel.Standard.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Domain.Team;

namespace Galsavel.Milefen.Services.Proxies
{
    public class TeamMemberProxy
    {
        
        /// <summary>
        /// IsNetCore is fixed here for good. MaxReceivedMessageSize stays public and can be changed
        /// before any later call.
        /// </summary>
        public TeamMemberProxy(bool isNetCore = false, int maxReceivedMessageSize = 1000000)
        {
            this.IsNetCore = isNetCore;
            MaxReceivedMessageSize = maxReceivedMessageSize;
        }
        #region Implementation methods to IService<T,Id>
        /// <summary>
        /// Get a Entity by Id
        /// </summary>
        public async Task<TeamMember<Guid>> Get(Guid id)
        {
            ChannelFactory<ITeamMember> factory = null;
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
                // Any failure, including a fault sent by the service, is rethrown under this one
                // message; the real error is in InnerException.
                throw new Exception(@"The configuration of en point has problem", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }
        
        public async Task<DataResult<TeamMember<Guid>>> GetListParent(int page, int size, Guid identifer)
        {
            ChannelFactory<ITeamMember> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // identifer is forwarded unchanged with the paging values.
                var result = await channel.GetListParent(page, size, identifer);
                factory.Close();
                return result;


            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem ", ex);
            }
            finally
            {
                factory?.Abort();
            }
        }

        public async Task<IEnumerable<TeamMember<Guid>>> GetList(int page, int size)
        {
            ChannelFactory<ITeamMember> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                // page and size go to the service as given; no range check is made here.
                var result = await channel.GetList(page, size);
                // The factory is closed only on the success path. An exception skips this line and
                // the finally block aborts the factory.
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

        public async Task<TeamMember<Guid>> Add(TeamMember<Guid> contract)
        {
            ChannelFactory<ITeamMember> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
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


        public async Task Update(TeamMember<Guid> contract)
        {
            ChannelFactory<ITeamMember> factory = null;
            try
            {
                factory = GetFactory();
                var channel = factory.CreateChannel();
                await channel.Update(contract);
                // Nothing is returned, so changes the service makes to the member are not copied
                // back into contract.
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


        public async Task Delete(TeamMember<Guid> contract)
        {
            // Called before try, so a factory error bypasses finally and reaches the caller
            // wrapped only once, by GetFactory. It also means factory cannot be null below.
            var factory = GetFactory();
            try
            {
                var channel = factory.CreateChannel();
                await channel.Delete(contract);
                factory.Close();
            }
            finally
            {
                // With no catch block, an error from channel.Delete passes to the caller after
                // this abort runs.
                factory.Abort();
            }


        }
        #endregion


        #region [Private Methods]

        /// <summary>
        /// Builds a new factory per request and reads the configuration properties each time, so
        /// edits to them apply from the next call. Closing the factory also closes the channel made
        /// from it.
        /// </summary>
        private ChannelFactory<ITeamMember> GetFactory()
        {
            try
            {
                if (this.IsNetCore)
                {
                    var myBinding = new BasicHttpBinding()
                    {
                        MaxReceivedMessageSize = this.MaxReceivedMessageSize
                    };
                    // An unset or malformed EndPointService makes EndpointAddress throw here.
                    var myEndpoint = new EndpointAddress(this.EndPointService);
                    return new ChannelFactory<ITeamMember>(myBinding, myEndpoint);
                }
                else
                    return new ChannelFactory<ITeamMember>(GetNameEndPoint);
            }
            catch (Exception ex)
            {
                throw new Exception(@"The configuration of en point has problem ", ex);
            }
        }



        #endregion

        private bool IsNetCore { get; set; }
        /// <summary>
        /// Used only when IsNetCore is true; it has no default.
        /// </summary>
        public string EndPointService { get; set; }
        public int MaxReceivedMessageSize { get; set; }
        private string GetNameEndPoint
        {
            // The value is the name of a client endpoint element in the configuration file, whose
            // own binding applies, so MaxReceivedMessageSize has no effect on this path. A missing
            // key gives null and ToString throws.
            get { return ConfigurationManager.AppSettings["AppServer:TeamMemberProxy"].ToString(); }
        }


    }
}
