/*
 * Holds one DTOCliente in a property, like the other C-prefixed holders.
 */
namespace VelroVel.DTO.DtoForCom
{
    public class CDTOCliente
    {
        public DTOCliente DTOCliente { get; set; }
    }
}
