/*
 * Lets COM callers insert a package and get back the row as read from storage.
 */
using System;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.ORM;
using VelroVel.Service;

namespace MitaVik{
    [Guid("5652ED60-D164-4E37-B3E7-E4EC8317DB8E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ComColloService : IComColloService{
        ColloService colloService = null;
        ColloDettaglioService colloDettaglioService = null;

        /// <summary>
        /// A null argument gives null. A wrapper whose DTOCollo is null throws ArgumentException,
        /// which the catch below logs and turns into null, as it does with any other failure.
        /// </summary>
        public ComDTOCollo InsertCollo(ComDTOCollo collo) {
            ComDTOCollo retValue;
            int? idCollo;

            try {
                // The service is built on the first call and kept for later calls on this
                // instance.
                if(colloService == null) {
                    colloService = new ColloService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
                }

                if(collo == null) {
                    retValue = null;
                    return retValue;
                } else if(collo.DTOCollo == null) {
                    throw new ArgumentException("Something really wrong in the definition of ComDTOCollo: DTOCollo is null");
                } else {
                    idCollo = colloService.Insert(collo.DTOCollo);

                    retValue = new ComDTOCollo();
                    // If Insert gives no id, GetById is asked for -1.
                    retValue.DTOCollo = colloService.GetById(idCollo.HasValue ? idCollo.Value : -1);
                }
            }catch(Exception ex) {
                GlobalSettings.Log.Error(ex, null);
                retValue = null;
            }
            
            return retValue;
        }
    }
}
