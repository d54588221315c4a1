/*
 * Sends the mail described by DatiMail for COM clients, either on the calling thread or on a new
 * STA thread that reports its outcome through SendComplete. inizializza must run before any send,
 * since failures are written to the Logger it creates.
 */
using VelroVel.ORM;
using VelroVel.LogNet;
using VelroVel.DTO;
using VelroVel.Service;
using VelroVel.Service.Mail;
using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Data.Entity;
using VelroVel.DTO.Mail;


namespace MitaVik
{
   [ComVisible(true)]

   [ClassInterface(ClassInterfaceType.None)]

   public class mailSender : ImailSender
   {

      readonly object lockobj = new object();
      /// <summary>
      /// dati del messaggio da inviare
      /// </summary>
      public DTOMailData DatiMail { get; set; }

      private Logger Log;


      public void inizializza(string logfile)
      {
         Log = new Logger(logfile,true);
      }

      /// <summary>
      /// richiama l'invio del messaggio sincrono
      /// </summary>
      /// <returns>True se l'invio  ha avuto successo.</returns>
      public bool SendMail()
      {
         try
         {
            MailService ms = new MailService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier, DatiMail);
            ms.SendMail();
            return true;
         }
         catch (Exception ex)
         {
            Log.Error(ex);
            return false;
         }
      }
      /// <summary>
      /// richiama l'invio del messaggio asincrono
      /// </summary>
      /// <returns>True se l'avvio dell'invio ha avuto successo.</returns>
      public bool SendMailAsync()
      {
         lock (lockobj)
         {
            // The thread sends dest, taken from DatiMail under the lock, so concurrent callers
            // each start a thread with the data read at their own call.
            DTOMailData dest = DatiMail.JSonClone();
            try
            {

               Thread t = new Thread(() =>
               {

                  bool ret = false;
                  try
                  {
                     MailService  ms = new MailService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier, dest);
                     ms.SendMail();
                     ret = true;
                  }
                  catch (Exception ex)
                  {
                     // Caught inside the thread, so a send failure ends as SendComplete(false)
                     // rather than as an unhandled exception.
                     Log.Error(ex);
                  }
                  SendComplete?.Invoke(ret);
               });
               // The apartment state must be set before Start. A true return here means only that
               // the thread started; the send result arrives later through SendComplete.
               t.SetApartmentState(ApartmentState.STA);
               t.Start();
               return true;
            }
            catch (Exception ex)
            {
               Log.Error(ex);
               return false;
            }


         }
      }

      public event SendComplete SendComplete;
   }
}
