/*
 * Lets COM clients load and apply promotions on a point-of-sale document, delegating the work to
 * promoService, which must be assigned before any call. LoadData and ApplicaPromo attach handlers
 * to promoService events only for the length of the call and detach them in finally blocks. When
 * NuovaPromo has subscribers and ScatenaEventoCambioPromo is true, ApplicaPromo reads the
 * document's active promotions before and after applying and raises NuovaPromo for each promotion
 * that is new or whose quantity grew. The Riapplica methods first strip promotions from a chosen
 * set of lines, then apply again. Every public method logs failures and returns false instead of
 * throwing.
 */
using VelroVel.DTO;
using VelroVel.MotoreDocumenti.Factories;
using VelroVel.Service;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.ORM;
using System;
using System.EnterpriseServices;
using System.Linq;
using System.Runtime.InteropServices;
using VelroVel.LogNet;
using VelroVel.MotorePromo.Services;
using System.Collections.Generic;
using VelroVel.MotoreDocumenti.ServicesDettagli.Interfaces;

namespace MitaVik
{

   [ComVisible(true)]
   [Guid("F74E0A5F-1B36-4DF7-854C-3FF5367BC01C")]
   [ClassInterface(ClassInterfaceType.None)]
   [ComSourceInterfaces(typeof(IMotorePromoEvents))]
   public class MotorePromoPuntoCassa : ServicedComponent, IMotorePromoPuntoCassa
   {
      public OffertaPromozioneDettaglioService promoService { get; set; }
      public bool ScatenaEventoCambioPromo { get; set; }
      public event StepEvent Step;
      public event NuovaPromoEvent NuovaPromo;

      public bool LoadData()
      {
         try
         {
            // The handler is attached only while LoadData runs, and removed even if LoadData throws.
            promoService.Step += OnStep;
            try
            {
               promoService.LoadData();
            }
            finally
            {
               promoService.Step -= OnStep;
            }
            return true;
         }
         catch (Exception e)
         {
            GlobalSettings.Log.Error(e);
            return false;
         }
      }

      /// <summary>
      /// Callback for each promotion line applied while ApplicaPromo runs, keyed by document and
      /// promo detail id. An unseen key is added with quantity 0, so any positive quantity after
      /// applying counts as growth. A known key only gets its reference detail and header updated.
      /// Quantita is not used.
      /// </summary>
      private void DettaglioPromoInserito(int idtestata, string iddettaglio, double Quantita, List<ConfrontoPromo> listaDettagliOld, DTOOffertaPromozioneDettaglio Dettaglio, DTOOffertaPromozione testata)
      {
         var det = listaDettagliOld.Where(x => x.idTestataPromo == idtestata && x.idDettaglioPromo == iddettaglio);
         if (!det.Any())
         {
            listaDettagliOld.Add(new ConfrontoPromo() { idDettaglioPromo = iddettaglio, idTestataPromo = idtestata, QtaDettaglioPromo = 0, DettaglioDiRiferimento = Dettaglio, TestataDiRiferimento = testata });
         }
         else
         {
            foreach (var d in det)
            {
               d.DettaglioDiRiferimento = Dettaglio;
               d.TestataDiRiferimento = testata;
            }
         }
      }


      /// <summary>
      /// Passing null skips the removal step, so no lines are stripped before applying.
      /// </summary>
      public bool ApplicaPromo(int idTestata)
      {
         return ApplicaPromo(idTestata, null);
      }
      private bool ApplicaPromo(int idTestata, System.Linq.Expressions.Expression<Func<tabDettaglio, bool>> DettagliDaRicalcolare)
      {
         try
         {

            List<ConfrontoPromo> listaPromoPrima = new List<ConfrontoPromo>();

            // The lambda captures the variable listaPromoPrima, not its current list, so it writes
            // into the snapshot assigned below.
            ApplicatoDettaglioPromoEvent daEliminare = (idTestataPromo, idDettaglioPromo, Quantita, Dettaglio, testata) => DettaglioPromoInserito(idTestataPromo, idDettaglioPromo, Quantita, listaPromoPrima, Dettaglio, testata);

            if (NuovaPromo != null && ScatenaEventoCambioPromo)
            {
               using (var ctx = VelroVelModelContext.Create(GlobalSettings.ConnStringPuntoCassa.ConnectionString))
               {
                  // The snapshot is taken before the callback is attached, so it holds only
                  // promotions present before applying. Each read opens and disposes its own
                  // point-of-sale context.
                  listaPromoPrima = DocumentFactory.GetServiceDettagli(ctx, TipoRigaDocumento.rdDocumento, ExtOptionManageridentifier.GetSingleOptionManagerIdentifier).GetPromozioniAttive(idTestata).ToList();
               }

               promoService.ApplicatoDettaglioPromo += daEliminare;
            }
            try
            {
               //rimuovo le promozioni presenti sui dettagli che ricalcolo
               if (DettagliDaRicalcolare != null)
               {
                  using (var ctx = VelroVelModelContext.Create(GlobalSettings.ConnStringPuntoCassa.ConnectionString))
                  {
                     DocumentFactory.GetServiceDettagli(ctx, TipoRigaDocumento.rdDocumento, ExtOptionManageridentifier.GetSingleOptionManagerIdentifier).RimuoviPromozioniByCondition(DettagliDaRicalcolare, true);
                  }
               }
               promoService.ApplicaPromo(idTestata);
            }
            finally
            {
               // Removed even when applying throws; removing a handler never added does nothing.
               promoService.ApplicatoDettaglioPromo -= daEliminare;
            }

            if (NuovaPromo != null && ScatenaEventoCambioPromo)
            {
               List<ConfrontoPromo> listaPromoAfter = new List<ConfrontoPromo>();

               using (var ctx = VelroVelModelContext.Create(GlobalSettings.ConnStringPuntoCassa.ConnectionString))
               {
                  listaPromoAfter = DocumentFactory.GetServiceDettagli(ctx, TipoRigaDocumento.rdDocumento, ExtOptionManageridentifier.GetSingleOptionManagerIdentifier).GetPromozioniAttive(idTestata).ToList();
               }

               //prendo le promo nuove e quelle che hanno avuto un'integrazione di qta
               listaPromoAfter.RemoveAll(x => listaPromoPrima.Any(y => y.idDettaglioPromo == x.idDettaglioPromo && y.idTestataPromo == x.idTestataPromo && y.QtaDettaglioPromo >= x.QtaDettaglioPromo));

               foreach (var det in listaPromoAfter)
               {
                  // The matching before-entry supplies the reference detail and header set by the
                  // callback. With no match, both are passed as null.
                  var item = listaPromoPrima.FirstOrDefault(x => x.idDettaglioPromo == det.idDettaglioPromo && x.idTestataPromo == det.idTestataPromo);
                  NuovaPromo?.Invoke(det.idTestataPromo, det.idDettaglioPromo, item?.DettaglioDiRiferimento, item?.TestataDiRiferimento);
               }

            }

            return true;
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
            return false;
         }
      }

      /// <summary>
      /// Exceptions from the client's handler are logged and swallowed, so a failing Step
      /// subscriber does not abort LoadData.
      /// </summary>
      protected virtual void OnStep(int numstep, int maxstep, string description)
      {
         try
         {
            if (Step != null)
               Step(numstep, maxstep, description);
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
         }
      }


      public bool RiapplicaPromoByIdTestata(int idTestata)
      {
         return ApplicaPromo(idTestata, x => x.IdTestata == idTestata);
      }

      public bool RiapplicaPromoByIdPromo(int idTestata, int idPromo)
      {
         // Only lines of this document that carry the given activated promotion are stripped
         // before applying again.
         return ApplicaPromo(idTestata, x => x.IdTestata == idTestata && x.idPromoAttivata == idPromo);
      }

      public bool RiapplicaPromoByIdDettaglio(int idTestata, int idDettaglio)
      {
         // Lines are chosen by detail id alone, without filtering on idTestata.
         return ApplicaPromo(idTestata, x => x.idDettaglio == idDettaglio);
      }
      public bool RimuoviPromozioniByIdTestata(int idTestata)
      {
         try
         {
            using (VelroVelModelContext ctx = VelroVelModelContext.Create(GlobalSettings.ConnStringPuntoCassa.ConnectionString))
            {
               // Strips promotions from every line of the document without applying again. Returns
               // false only on exception.
               DocumentFactory.GetServiceDettagli(ctx, TipoRigaDocumento.rdDocumento, ExtOptionManageridentifier.GetSingleOptionManagerIdentifier).RimuoviPromozioniByCondition(x => x.IdTestata == idTestata, true);
            }
            return true;
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
         }
         return false;

      }

   }
}
