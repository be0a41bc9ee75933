using System.Collections.Generic;

namespace Galsavel.Standard.Data
{
    /// <summary>
    /// Una pagina de resultados con sus datos de paginado.
    /// </summary>
    public class DataResult<T>
    {
        public List<T> Items { get; set; }

        /// <summary>
        /// How many records matched, over all pages.
        /// </summary>
        public int Total { get; set; }

        public int Page { get; set; }

        public int Size { get; set; }
    }
}
