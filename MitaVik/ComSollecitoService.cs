using VelroVel.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;
using VelroVel.ORM;
using VelroVel.DTO.Mail;
using System.Data.Entity;
using VelroVel.Service.Mail;
using System.Linq.Expressions;
using VelroVel.DTO.DtoForCom;

namespace MitaVik
{
   /// <summary>
   /// COM wrapper over the dunning-header service; exceptions are logged and turned into -1, false,
   /// an empty list or null.
   /// </summary>
   [ComVisible(true)]
   [ClassInterface(ClassInterfaceType.None)]

   public class ComSollecitoService : IComSollecitoService
   {
      /// <summary>
      /// Api service
      /// </summary>
      [ComVisible(false)]
      private SollecitoService sollecitoService
      {
         get
         {
            // Built fresh on every access with details, invoice headers, dunning type and payments
            // all left out, so reads return the header alone.
            return new SollecitoService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier, new SollecitoContext() { IncludiDettagli = false, IncludiTestateFatture = false, IncludiTipoSollecito = false, SollecitoDettaglioContext = new SollecitoDettaglioContext() { IncludiPagamento = false } });
         }
      }

      #region IDataService
      /// <summary>
      /// Insert or Update an tabTestateSolleciti.
      /// </summary>
      /// <param name="dtoEntity">tabTestateSolleciti to update or insert </param>
      /// <returns></returns>
      /// 
      public int UpdateOrInsert(CDTOSollecito dtoEntity)
      {
         try
         {
            int? resul = sollecitoService.UpdateOrInsert(dtoEntity.DTOSollecito);
            // -1 stands both for a null id from the service and for an exception.
            return resul ?? -1;
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
            return -1;
         }
      }

      public bool Remove(int dtoSollecitoID)
      {
         try
         {
            // True only means no exception was thrown during removal.
            sollecitoService.Remove(dtoSollecitoID);
            return true;
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
            return false;
         }
      }

      /// <summary>
      /// Check if a tabTestateSolleciti can be Insert or update.
      /// </summary>
      /// <param name="dtoEntity">tabTestateSolleciti to validate</param>
      /// <returns>return false in a message is invalid </returns>
      public ComCollstring TryValidate(CDTOSollecito dtoEntity)
      {
         try
         {
            ComCollstring lista = new ComCollstring();
            // A null or empty validation result gives an empty list; when validation throws, null
            // is returned.
            lista.ListaOggetti = sollecitoService.OnValidation(dtoEntity.DTOSollecito)?.Select(x => x.ErrorMessage).ToList() ?? new List<string>();
            return lista;
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
            return null;
         }
      }
      /// <summary>
      /// gets tabTestateSolleciti by id
      /// </summary>
      /// <param name="id"></param>
      /// <returns>the tabTestateSolleciti or null if not exists</returns>
      public CDTOSollecito GetByID(int id)
      {
         try
         {
            DTOSollecito DTOSollecitoItem = sollecitoService.GetById(id);
            // A missing record and an exception both give null to the COM caller.
            if (DTOSollecitoItem == null)
               return null;
            return new CDTOSollecito() { DTOSollecito = DTOSollecitoItem };
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
            return null;
         }
      }



      #endregion


   }
}
