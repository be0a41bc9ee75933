namespace Galsavel.Milefen.Core.Domain.Team
{
    /// <summary>
    /// Objeto de dominio Team; T is the type of its identifiers.
    /// </summary>
    public class Team<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Objeto de dominio TeamMember; T is the type of its identifiers.
    /// </summary>
    public class TeamMember<T>
    {
        public T Id { get; set; }

        public string Name { get; set; }

        public T TeamId { get; set; }
    }
}
