/*
 * Answers whether a user holds a given permission by delegating to a PermessoService created on
 * first use.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.Service;
using VelroVel.Service.DTOService;
using VelroVel.ORM;

namespace MitaVik
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComPermessoService : IComPermessoService
    {
        private PermessoService _permesso;

        /// <summary>
        /// The first read builds the service with the shared option manager identifier, and later
        /// reads reuse it. An instance assigned through the setter beforehand is used instead.
        /// </summary>
        private PermessoService Permesso {
            get
            {
                if (_permesso == null)
                {
                    _permesso = new PermessoService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
                }

                return _permesso;
            }
            set { _permesso = value; }
        }

        public bool PossiedePermesso(int idUtente, PermessiUtente idPermesso)
        {
            return Permesso.PossiedePermesso(idUtente, idPermesso);
        }

        
    }
}
