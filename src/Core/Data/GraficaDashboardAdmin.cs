namespace Galsavel.Milefen.Core.Data
{
    /// <summary>
    /// Solicitud de la grafica del dashboard enviada a GetGraphic.
    /// </summary>
    public class GraficaDashboardAdmin
    {
    }
}
