/*
 * Exposes CRUD and validation for TipoSollecito records to COM clients by forwarding each call to
 * TipoSollecitoService and wrapping the results in COM-friendly types. Every public method catches
 * any exception, logs it through GlobalSettings.Log and returns a sentinel instead: -1, false or
 * null. No state is kept between calls, because each call builds its own service.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;
using VelroVel.Service;
using VelroVel.ORM;

namespace MitaVik.Anagrafiche
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComTipoSollecitoService : IComTipoSollecitoService
    {

        /// <summary>
        /// Builds a new service with a new GenericContext on every read, so each public method,
        /// which reads it once, works on its own context.
        /// </summary>
        private TipoSollecitoService tipoSollecitoService
        {
            get { return new TipoSollecitoService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier, new GenericContext()); }
        }


        public int UpdateOrInsert(CDTOTipoSollecito dtoEntity)
        {
            try
            {
                var despos = tipoSollecitoService.UpdateOrInsert(dtoEntity.DTOTipoSollecito);
                // A null id from the inner service also maps to -1, so -1 covers both "no id
                // returned" and an exception.
                return despos.HasValue ? despos.GetValueOrDefault() : -1;
            }
            catch (Exception e)
            {
                GlobalSettings.Log.Error(e);
                return -1;
            }
        }

        public bool Remove(int dtoSollecitoID)
        {
            try
            {
                tipoSollecitoService.Remove(dtoSollecitoID);
                return true;
            }
            catch (Exception e)
            {
                GlobalSettings.Log.Error(e);
                return false;
            }
        }

        public ComCollstring TryValidate(CDTOTipoSollecito dtoEntity)
        {
            try
            {
                // Any error returns null instead of a list.
                var ris = tipoSollecitoService.OnValidation(dtoEntity.DTOTipoSollecito);
                return BaseComCollectionStringConverters.Convert(ris);
            }
            catch (Exception e)
            {
                GlobalSettings.Log.Error(e);
                return null;
            }
        }

        public ComCollCDTOTipoSollecito GetAll()
        {
            try
            {
               return ComCollectionConvertes.Convert(tipoSollecitoService.GetAll()); 
            }
            catch (Exception e)
            {
                GlobalSettings.Log.Error(e);
                return null;
            }
        }

        public CDTOTipoSollecito GetByID(int id)
        {
            try
            {
               // The wrapper is always created, so a null from GetById yields a CDTOTipoSollecito
               // whose DTOTipoSollecito is null rather than a null result.
               return new CDTOTipoSollecito() {DTOTipoSollecito =  tipoSollecitoService.GetById(id)}; 
            }
            catch (Exception e)
            {
                GlobalSettings.Log.Error(e);
                return null;
            }
        }
    }
}
