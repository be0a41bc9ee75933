namespace Galsavel.Milefen.Core.Domain.Dashboard
{
    /// <summary>
    /// Punto de una grafica del dashboard.
    /// </summary>
    public class Dashboard<T>
    {
        public string Name { get; set; }

        public decimal Value { get; set; }
    }
}
