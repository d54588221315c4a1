/*
 * Gives COM callers read, validation, save and delete operations on article states, passed to a
 * StatoArticoloService.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;
using VelroVel.Service;
using VelroVel.Service.Articolo;

namespace MitaVik {
    [Guid("AB465CDE-5F92-446B-AE4A-7A996C288688")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ComStatoArticoloService : IComStatoArticoloService {
        /// <summary>
        /// Built once in the constructor with the shared identifier, so each instance has its own
        /// service.
        /// </summary>
        StatoArticoloService service;

        public ComStatoArticoloService() {
            this.service = new StatoArticoloService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
        }

        public ComCollDTOStatoArticolo GetAll() {
            return new ComCollDTOStatoArticolo { ListaOggetti = this.service.GetAll() };
        }

        public DTOStatoArticolo GetById(int id) {
            return this.service.GetById(id);
        }

        /// <summary>
        /// The validation messages come back as a COM string collection.
        /// </summary>
        public ComCollstring Valida(DTOStatoArticolo stato) {
            return new ComCollstring { ListaOggetti = this.service.ValidaDTO(stato) };
        }

        public bool UpdateOrInsert(DTOStatoArticolo stato) {
            // The result is true whenever InsertOrUpdate returns, and failures reach the caller
            // only as exceptions.
            this.service.InsertOrUpdate(stato);
            return true;
        }

        public bool Remove(int id) {
            // As with saving, the result is true whenever Remove returns.
            this.service.Remove(id);
            return true;
        }
    }
}
