/*
 * Lets COM callers work with the scale barcode structures by passing each call to a
 * BarcodePesoStructService that is built on first use. That inner service is built with the shared
 * option manager identifier and the isPuntoCassa value current at that moment. The flag must
 * therefore be set before any other call, since changing it later does not rebuild the service.
 * Lists come back wrapped in COM collection objects, and GetView returns a serialized recordset
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.Service;

namespace MitaVik {
    /// <summary>
    ///     Class to access biilance data (via com)
    /// </summary>

    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("CDDFDA01-C721-437A-A14D-55D055545088")]
    public class ComBarcodePesoStructService : IComBarcodePesoStructService {
        public bool isPuntoCassa { get; set; }

        // Access is now lazy
        private BarcodePesoStructService myservice => _myService ?? (_myService =
                                                          new BarcodePesoStructService(
                                                              ExtOptionManageridentifier
                                                                  .GetSingleOptionManagerIdentifier, isPuntoCassa));

        /// <summary>
        /// Stays null until myservice is first read, then holds the one service used by every later
        /// call.
        /// </summary>
        private BarcodePesoStructService _myService = null;

        public ComCollDTOTipoBcBilancia GetTipiBcPeso() {
            return new ComCollDTOTipoBcBilancia { ListaOggetti = myservice.GetTipiBarcodePesoStruct() };
        }

        public ComCollDTOBarcodePesoStruct GetAll() {
            return new ComCollDTOBarcodePesoStruct { ListaOggetti = myservice.GetAll() };
        }

        public string GetView() {
            var ds = new ComSerializer<ViewBarcodePesoStruct>();
            // Loads every record, turns each one into its view object through the service, then
            // serializes the whole sequence as one recordset.
            return ds.SerializeAsRecordset(myservice.GetAll().Select(x => myservice.GetView(x)));
        }

        public int Add(DTOBarcodePesoStruct item) {
            // A null id from Insert reaches COM callers as -1.
            return myservice.Insert(item) ?? -1;
        }

        public void Remove(DTOBarcodePesoStruct item) {
            // Only idRiga is passed on, so the other fields of item play no part in the removal.
            myservice.Remove(item.idRiga);
        }

        public void Update(DTOBarcodePesoStruct item) {
            myservice.Update(item);
        }

        public DTOBarcodePesoStruct GetMatch(string barcode) {
            return myservice.GetMatch(barcode);
        }

        public DTOBarcodePesoStruct GetById(int id) {
            return myservice.GetById(id);
        }
    }
}
