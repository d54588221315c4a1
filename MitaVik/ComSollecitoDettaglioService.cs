using VelroVel.MotoreDocumenti.Factories;
using VelroVel.Service;
using VelroVel.Service.Mail;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;
using VelroVel.ORM;
using VelroVel.LogNet;
using VelroVel.MotorePromo.Services;
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Linq.Expressions;
using System.Linq;
using System.Collections.Generic;
using VelroVel.DTO.DtoForCom;
using System.EnterpriseServices;



namespace MitaVik
{

   /// <summary>
   /// COM wrapper over the dunning-detail service: every method catches and logs exceptions and
   /// reports failure through its return value, so errors never cross the COM boundary.
   /// </summary>
   [ComVisible(true)]
   [ClassInterface(ClassInterfaceType.None)]
   public class ComSollecitoDettaglioService : IComSollecitoDettaglioService
   {
      /// <summary>
      /// Api service
      /// </summary>
      [ComVisible(false)]
      private SollecitoDettaglioService SollecitoDettaglioService
      {
         get
         {
            // A new service instance is built on every access, so each call below works on its own
            // service with payment data not included.
            return new SollecitoDettaglioService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier, new SollecitoDettaglioContext() { IncludiPagamento = false });
         }
      }

      #region IDataService
      /// <summary>
      /// Insert or Update an tabDettaglioSolleciti.
      /// </summary>
      /// <param name="dtoEntity">tabDettaglioSolleciti to update or insert </param>
      /// <returns></returns>
      /// 
      public int UpdateOrInsert(CDTOSollecitoDettaglio dtoEntity)
      {
         try
         {
            int? resul = SollecitoDettaglioService.UpdateOrInsert(dtoEntity.DTOSollecitoDettaglio);
            // A null id from the service and a thrown exception both come back as -1, so callers
            // cannot tell the two apart.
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
            // Returns true whenever no exception is thrown; a missing id is not reported
            // separately here.
            SollecitoDettaglioService.Remove(dtoSollecitoID);
            return true;
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
            return false;
         }
      }

      /// <summary>
      /// Check if a tabDettaglioSolleciti can be Insert or update.
      /// </summary>
      /// <param name="dtoEntity">tabDettaglioSolleciti to validate</param>
      /// <returns>return false in a message is invalid </returns>
      public ComCollstring TryValidate(CDTOSollecitoDettaglio dtoEntity)
      {
         try
         {
            ComCollstring lista = new ComCollstring();
            // An empty list means the entity passed validation; a null result from OnValidation is
            // also treated as no errors.
            lista.ListaOggetti = SollecitoDettaglioService.OnValidation(dtoEntity.DTOSollecitoDettaglio)?.Select(x => x.ErrorMessage).ToList() ?? new List<string>();
            return lista;
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
            // On an exception null is returned, so it does not look like a valid entity.
            return null;
         }
      }


      /// <summary>
      /// gets all Dettagli Sollecito by id testata
      /// </summary>
      /// <param name="idTestata"></param>
      /// <returns>the Dettagli Sollecito, or an empty collection on error</returns>
      public ComCollCDTOSollecitoDettaglio GetByIDTestata(int idTestata)
      {
         try
         {
            // The condition is passed as an expression, so the filter on IDTestata can be applied
            // by the service query.
            return SollecitoDettaglioService.GetByCondition(x => x.IDTestata == idTestata).Convert();
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
            return new ComCollCDTOSollecitoDettaglio();
         }
      }

      #endregion


   }
}
