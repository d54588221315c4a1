/*
 * Periodically probes the backoffice database and records the outcome in
 * GlobalSettings.ModalitaOffline. SetTimer starts a 10 000 ms timer. Each tick stops the timer,
 * runs ExecuteTest and then restarts it, so probes run one at a time. ExecuteTest sets offline to
 * false when a query succeeds and to true, after logging, when it throws.
 */
using System;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Timers;
using VelroVel.ORM;

namespace MitaVik.Core
{
    public class TestConnection
    {

        System.Timers.Timer timer;

        public void SetTimer()
        {
            // Imposto il Timer 10 secondi
            timer = new System.Timers.Timer();
            timer.Interval = 10000;
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.Enabled = true;
            timer.Start();
        }

        void timer_Elapsed(object myobject, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a pool thread, so stopping first keeps a slow
            // probe from overlapping the next tick.
            timer.Stop();

            try
            {
                ExecuteTest();
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
            }

            // Riavvio il Timer
            timer.Start();
        }


        public void ExecuteTest()
        {
            try
            {
                using (var modelContext = GlobalSettings.GetVelroVelModelContext(GlobalSettings.ConnStringBackoffice))
                {
                    // The row is discarded; the read only forces a round trip that throws if the
                    // backoffice cannot be reached.
                    modelContext.tabImpostazioni.FirstOrDefault();
                }
                GlobalSettings.ModalitaOffline = false;
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(new Exception("la connessione al backoffice è stata persa", ex));
                GlobalSettings.ModalitaOffline = true;
            }
        }


        public  object LockObject = new object(); 

    }
    
}
