/*
 * Passes drawer movement inserts to the assigned Service. It also copies a movement stored at the
 * till to the main service once, then marks it exported at the till.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.Service;
using VelroVel.Service.MovimentiCassetto;

namespace MitaVik
{
    /// <summary>
    /// Service di accesso alle funzionalità di Movimento Cassetto
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("8D035F5D-71BD-46B0-90D0-E1A1AAC91010")]
    public class ComMovimentiCassettoService : IComMovimentiCassettoService
    {
        /// <summary>
        /// Must be set before Insert is called. ComServiceWrapper sets it to the till or the main
        /// implementation.
        /// </summary>
        public IService<DTOMovimentoCassetto> Service;

        public int Insert(DTOMovimentoCassetto DTO)
        {
            // A null id reaches COM callers as -1.
            return Service.Insert(DTO) ?? -1;
        }

        public void Sincronizza(DTOMovimentoCassetto DTO)
        {
            // A movement already exported is skipped, so calling this again does nothing.
            if (DTO.FlagExport)
                return;

            var service = new MovimentiCassettoServicePcassa(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);


            var act = service.GetById(DTO.ID);

            if (act == null)
                throw new System.ArgumentException("Il movimento deve essere salvato nel punto cassa per poter essere sincronizzato");


            var idf = DTO.ID;

            var apiService = new MovimentiCassettoService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
            // ID is set to -1 for the insert through the main service. It is then set back so the
            // till row can be updated with FlagExport set to true.
            DTO.ID = -1;
            apiService.Insert(DTO);
            DTO.ID = idf;
            DTO.FlagExport = true;
            service.Update(DTO);

        }
    }
}
