/*
 * Returns a user's name by id through a UtenteService that is created anew on each call with the
 * shared option manager identifier.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.Service;
using VelroVel.Service.DTOService;
using VelroVel.ORM;

namespace MitaVik
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComUtenteService: IComUtenteService
    {
        public string GetNomeUtente(int idutente)
        {
            var utService = new UtenteService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
            return utService.GetNomeUtente(idutente);
        }

        
    }
}
