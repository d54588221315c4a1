/*
 * Checks that accounting codes are configured, then exports chosen invoice documents to a text
 * file for the Gamma accounting system. VerificaAnagrafiche queries five lookup tables and returns
 * their problems as text. EsportaDocumenti picks a free file name, orders the requested invoices
 * by document date and passes their ids to ExportTS, whose output becomes the file. Each method
 * opens its own database context.
 */
using VelroVel.Service;
using VelroVel.DTO;
using System;
using System.Collections.Generic;
using VelroVel.ORM;
using System.Linq;
using System.Data.Entity.SqlServer;
using System.IO;
using System.Runtime.InteropServices;

namespace MitaVik
{

   /// <summary>
   /// classe che esporta i documenti verso la contabilità Gamma
   /// </summary>
   [ComVisible(false)]
   public class ExportTaltaliaGamma : BaseDALService, IExportDocumenti
   {
      public ExportTaltaliaGamma(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
      {

      }

      /// <summary>
      /// Returns one line per failing table, joined with CRLF, or an empty string when every table
      /// passes.
      /// </summary>
      public string VerificaAnagrafiche()
      {
         List<string> msg = new List<string>();
         using (VelroVelModelContext ctx = GlobalSettings.GetVelroVelModelContext())
         {
            // A row fails when its code is not numeric for SQL or is longer than the limit.
            // Shorter codes pass, so "5" is accepted here and "123" is not.
            if (ctx.tabBollettari.Any(x => SqlFunctions.IsNumeric(x.CodiceContabilita) <= 0 || x.CodiceContabilita.Length > 2))
            {
               msg.Add("tutti i bollettari devono avere il codice contabilità correttamente configurato ( un numero a 2 cifre)");
            }

            if (ctx.tabAliquoteIva.Any(x => SqlFunctions.IsNumeric(x.CodiceContabilita) <= 0 || x.CodiceContabilita.Length > 3))
            {
               msg.Add("tutte le aliquote iva devono avere il codice contabilità correttamente configurato ( un numero a 3 cifre)");
            }

            if (ctx.tabTipoPagamenti.Any(x => SqlFunctions.IsNumeric(x.CodiceContabilita) <= 0 || x.CodiceContabilita.Length > 4))
            {
               msg.Add("tutti i tipi di pagamento iva devono avere il codice contabilità correttamente configurato ( un numero a 4 cifre)");
            }
            if (ctx.tabConti.Any(x => SqlFunctions.IsNumeric(x.CodiceContabilita) <= 0 || x.CodiceContabilita.Length > 7))
            {
               msg.Add("tutti i conti devono avere il codice contabilità correttamente configurato ( un numero a 7 cifre)");
            }

            if (ctx.tabStati.Any(x => SqlFunctions.IsNumeric(x.CodiceContabilita) <= 0 || x.CodiceContabilita.Length > 4))
            {
               msg.Add("tutte le nazioni  devono avere il codice contabilità correttamente configurato ( un numero a 4 cifre)");
            }
         }
         if (msg.Any())
            return string.Join("\r\n", msg);

         return string.Empty;
      }

      public bool EsportaDocumenti(List<int> idTestata, string outPath)
      {
         try
         {
            string OutFileName = "";
           
            // The name carries the current minute plus a counter, so up to 256 exports in the same
            // minute get distinct files: _0, then _1 if _0 exists. If all 256 exist, the loop ends
            // on _255, which is deleted below and rewritten.
            for (int i = 0; i <= 255; i++)
            {
               OutFileName = Path.Combine(outPath, "Export_" + DateTime.Now.ToString("yy-MM-dd HH-mm") + "_" + i.ToString() + ".txt");
               if (!File.Exists(OutFileName))
                  break;
            }
            if (File.Exists(OutFileName))
               File.Delete(OutFileName);
            List<int> docList;
            using (VelroVelModelContext ctx = GetVelroVelModelContext())
            {
               // Ids with no matching invoice are dropped, and duplicate ids yield one entry. The
               // export follows DataDocumento order, not the caller's order.
               docList = ctx.tabTestateFatture.Where(x => idTestata.Contains(x.IdTestata)).OrderBy(x => x.DataDocumento).Select(x => x.IdTestata).ToList();
            }


            OptionManagerService OptionManager = new OptionManagerService(OptionManagerIdentifier);

            var ts = new ExportTS.ExportTS(OptionManager.CodiceDittaEsportazioneGamma.OptionValue, GlobalSettings.ConnStringBackoffice.ConnectionString, OptionManager.PrezziFatturaNettoIva.OptionValue);
            string outp = ts.Export(docList);
            File.WriteAllText(OutFileName, outp);
            return true;
         }
         catch (Exception ex)
         {
            // Any failure, including a write error, is logged and reported as false.
            GlobalSettings.Log.Error(ex);
            return false;
         }
      }



   }
}
