namespace VelroVel.ORM
{
    /// <summary>
    /// Who the services work for: the current user, null when none.
    /// </summary>
    public class OptionManagerIdentifier
    {
        public int? IdUtente { get; set; }
    }
}
