using VelroVel.ORM;

namespace VelroVel.Service
{
    public static class ExtOptionManageridentifier
    {
        /// <summary>
        /// The one identifier the whole process shares.
        /// </summary>
        public static OptionManagerIdentifier GetSingleOptionManagerIdentifier { get; } = new OptionManagerIdentifier();
    }
}
