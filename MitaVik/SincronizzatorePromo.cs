/*
 * Lets COM clients check for, update and synchronize promotions through promoService, which must
 * be assigned before any call. Each method logs exceptions and returns false. SincronizzaPromo
 * forwards promoService progress to the Step event only while synchronization runs.
 */
using VelroVel.DTO;
using VelroVel.MotorePromo.Services;
using VelroVel.Service;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.ORM;
using VelroVel.LogNet;
using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;

namespace MitaVik
{
   [ComVisible(true)]
   [Guid("769FB53C-86AD-407D-87C4-9CF7805071E4")]
   [ClassInterface(ClassInterfaceType.None)]
   [ComSourceInterfaces(typeof(ISincronizzatorePromoEvents))]
   public class SincronizzatorePromo : ServicedComponent, ISincronizzatorePromo
   {
      public OffertaPromozioneDettaglioService promoService { get; set; }

      public delegate void SyncPromoStepEvent(int curStep, int maxSteps, string descrizione);
      public event SyncPromoStepEvent Step;

      /// <summary>
    /// verifica se ci sono promo  aggiornate nel gestionale
    /// </summary>
    /// <returns></returns>
      public bool EsistonoPromoAggiornate()
      {
         try
         {
            // False means either that there are no updated promotions or that a failure occurred,
            // and only the log tells the two apart.
            return promoService.EsistonoPromoAggiornate();
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
            return false;
         }

      }
      /// <summary>
      /// aggiorna il listino promo
      /// </summary>
      /// <returns></returns>
      public bool AggiornaListinoPromo()
      {
         try
         {
            promoService.AggiornaListinoPromo();
            return true;
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
            return false;
         }
      }


      public bool SincronizzaPromo()
      {
         try
         {
            promoService.Step += OnStep;
            try
            {
               promoService.SincronizzaPromo();
            }
            finally
            {
               // Detached in finally, so the handler does not stay attached after a failed sync.
               promoService.Step -= OnStep;
            }
            return true;
         }
         catch (Exception ex)
         {
            GlobalSettings.Log.Error(ex);
            return false;
         }
      }

      protected virtual void OnStep(int numstep, int maxstep, string description)
      {
         // Exceptions thrown by a subscriber are not caught here and propagate to whoever raised
         // OnStep.
         if (Step != null)
         {
            Step(numstep, maxstep, description);
         }
      }



   }
}
