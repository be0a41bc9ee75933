namespace Galsavel.Milefen.Core.Infrastructure
{
    /// <summary>
    /// Consulta enviada con GetListPagingAsync.
    /// </summary>
    public class QueryDefinition
    {
        /// <summary>
        /// Text that the records' Name must contain; empty matches every record.
        /// </summary>
        public string Filter { get; set; }
    }
}
