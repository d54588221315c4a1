/*
 * Lets COM callers move a counter order to a table through a ComandaService, which is built on
 * first access and reused afterwards.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.Service;
using VelroVel.Service.DTOService;
using VelroVel.ORM;

namespace MitaVik.Easypos.Comanda
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComComandaService : IComComandaService
    {
        private ComandaService _service;

        public ComandaService Service
        {
            get
            {
                if (_service == null)
                {
                    // Assigning through the setter stores the instance in _service, so the return
                    // below yields it. A service set from outside before the first read is kept.
                    Service = new ComandaService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
                }

                return _service;
            }
            set { _service = value; }
        }


  
        public int TrasformaComandaBancoAlTavolo(int idComanda, int idSala, int idTavolo, int idUtente)
        {
            return Service.TrasformaComandaBancoAlTavolo(idComanda, idSala, idTavolo,idUtente);
        }
    }
}
