/*
 * WCF service contract with one operation, GetGraphic, which returns Dashboard<Guid> items for the
 * GraficaDashboardAdmin it receives; the interface is IDisposable.
 */
namespace Galsavel.Milefen.Core.Contracts.Dashboard.Services
{
	using Galsavel.Milefen.Core.Data;
	using Galsavel.Milefen.Core.Domain.Customer;
	using Galsavel.Milefen.Core.Domain.Dashboard;
	using System;
	using System.Collections.Generic;
	using System.ServiceModel;
	using System.Threading.Tasks;

	[ServiceContract]
	public interface IDashboard : System.IDisposable
	{
		[OperationContract]
		Task<IEnumerable<Dashboard<Guid>>> GetGraphic(GraficaDashboardAdmin grafica);
	}
}
