namespace VelroVel.ORM
{
    /// <summary>
    /// Base of the services that read the database.
    /// </summary>
    public class BaseDALService
    {
        public BaseDALService(OptionManagerIdentifier optionManagerIdentifier)
        {
            OptionManagerIdentifier = optionManagerIdentifier;
        }

        public OptionManagerIdentifier OptionManagerIdentifier { get; }

        /// <summary>
        /// A new context on the token's database; with no token, the back office.
        /// </summary>
        public VelroVelModelContext GetVelroVelModelContext(DTOConnToken connToken = null)
        {
            return GlobalSettings.GetVelroVelModelContext(connToken);
        }
    }
}
