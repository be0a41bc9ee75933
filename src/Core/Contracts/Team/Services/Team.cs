using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Galsavel.Milefen.Core.Domain.Team;
using Galsavel.Standard.Data;

#region Schema

//<host>
//  <baseAddresses >
//    <add baseAddress="http://localhost:15191/Services/Team"/>
//  </baseAddresses>
//</host>
//<client>
//  <endpoint name="TeamService"  contract="Galsavel.Milefen.Core.Contracts.Team.Services.ITeam" binding="wsHttpBinding"></endpoint>
//</client>
#endregion

namespace Galsavel.Milefen.Core.Contracts.Team.Services
{
    /// <summary>
    /// WCF service contract for teams: plain CRUD plus an unfiltered paged GetList. It has no
    /// parent filtering, so paging returns a bare sequence with no DataResult wrapper. Disposable,
    /// so the proxy should be released after use.
    /// </summary>
    [ServiceContract]
    public interface ITeam : IDisposable
    {
        #region CRUD

        /// <summary>
        /// Metodo encargado de realizar la creacion de un Team
        /// </summary>
        [OperationContract]
        Task<Core.Domain.Team.Team<Guid>> Add(Core.Domain.Team.Team<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la eliminacion de un Team
        /// </summary>
        [OperationContract]
        Task Delete(Core.Domain.Team.Team<Guid> element);

        /// <summary>
        ///  Metodo encargado de realizar la actualizacion de un Team
        /// </summary>
        [OperationContract]
        Task Update(Core.Domain.Team.Team<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de un Team
        /// </summary>    
        [OperationContract]
        Task<Core.Domain.Team.Team<Guid>> Get(Guid identifer);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de la lista de Team
        /// </summary>    
        [OperationContract]
        Task<IEnumerable<Core.Domain.Team.Team<Guid>>> GetList(int page, int size);



        #endregion
    }

    /// <summary>
    /// WCF service contract for team members. Listing is offered both filtered by a parent
    /// identifier, with a DataResult, and unfiltered, as a bare sequence.
    /// </summary>
    [ServiceContract]
    public interface ITeamMember : IDisposable
    {
        #region CRUD

        /// <summary>
        /// Metodo encargado de realizar la creacion de un TeamMember
        /// </summary>
        [OperationContract]
        Task<Core.Domain.Team.TeamMember<Guid>> Add(Core.Domain.Team.TeamMember<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la eliminacion de un TeamMember
        /// </summary>
        [OperationContract]
        Task Delete(Core.Domain.Team.TeamMember<Guid> element);

        /// <summary>
        ///  Metodo encargado de realizar la actualizacion de un TeamMember
        /// </summary>
        [OperationContract]
        Task Update(Core.Domain.Team.TeamMember<Guid> element);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de un TeamMember
        /// </summary>    
        [OperationContract]
        Task<Core.Domain.Team.TeamMember<Guid>> Get(Guid identifer);

        /// <summary>
        /// Metodo encargado de realizar la Obtencion de la lista de TeamMember
        /// </summary>    
        [OperationContract]
        Task<DataResult<Core.Domain.Team.TeamMember<Guid>>> GetListParent(int page, int size, Guid identifer);

        /// <summary>
        /// Unfiltered paged list of members across all teams. Use GetListParent to restrict the
        /// list to one identifier.
        /// </summary>
        [OperationContract]
        Task<IEnumerable<Core.Domain.Team.TeamMember<Guid>>> GetList(int page, int size);

        #endregion
    }
}
