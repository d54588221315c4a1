/*
 * Gives COM callers invoicing figures: customer destinations as CSV, customer exposure totals and
 * a credit limit check. Each method builds a new FatturaService with the shared option manager
 * identifier. The exposure methods also open a model context that lasts only for the call. Decimal
 * amounts are changed to double for COM, and the requested value is changed from double to
 * decimal.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;
using VelroVel.ORM;
using VelroVel.Service;

namespace MitaVik {

    /// <summary>
    /// Servizio di accesso ai dati riguardanti tutto quello che è documento
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("0038042D-FE91-4EB1-9092-246898368059")]
    public class ComFatturaService : IComFatturaService {
        public string GetClientiDestinazioniCsv(ComCollInt idTestateCom) {
            // A null collection is passed on as a null id list.
            List<int> ids = idTestateCom != null ? idTestateCom.ListaOggetti : null;
            return new FatturaService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier).GetClientiDestinazioniCsv(ids);
        }

        public DTOEsposizioneCliente GetDTOEsposizioneCliente(int idCliente) {

            var service = new FatturaService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);

            using (var context = GlobalSettings.GetVelroVelModelContext()) {
                decimal totalgood, totalscadenze, totaleddtnonfatt;
                // The service fills three totals through out parameters. Only the uninvoiced
                // delivery note total and the invoice due total go into the result, and totalgood
                // is dropped.
                service.GetEsposizioneCliente(idCliente, out totalgood, context, out totalscadenze, out totaleddtnonfatt);
                return new DTOEsposizioneCliente {
                        DDTNonFatturati = Convert.ToDouble(totaleddtnonfatt),
                        ScadenzeFatture = Convert.ToDouble(totalscadenze)
                    } ;
            }

        }

        public double GetEsposizioneCliente(int idCliente) {

            var service = new FatturaService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);

            using (var context = GlobalSettings.GetVelroVelModelContext()) {
                decimal totalgood, totalscadenze, totaleddtnonfatt;
                service.GetEsposizioneCliente(idCliente, out totalgood, context, out totalscadenze, out totaleddtnonfatt);
                // Of the three totals only totalgood is returned, and the other two are computed
                // and dropped.
                return Convert.ToDouble(totalgood);
            }

        }

        /// <summary>
        /// The credit and credit-limit totals come back by ref as doubles, for COM clients. An error
        /// counts as an exceeded limit.
        /// </summary>
        public bool IsFidoSuperato(int idCliente, int idCausale, double valoreDesiderato, int idTipoPagamento,
            ref double totaleCrediti, ref double totaleFido) {
            try {

                decimal tempTotaleCrediti;
                decimal tempTotaleFido;

                // The arguments are reordered for the service: the amount becomes decimal, and
                // idTipoPagamento comes before idCausale.
                var isFidoSuperato = new FatturaService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier)
                    .IsFidoSuperato(idCliente, Convert.ToDecimal(valoreDesiderato), idTipoPagamento, idCausale,
                        out tempTotaleCrediti, out tempTotaleFido);

                // The ref totals are written only on success. When an exception occurs they keep
                // the values the caller passed in.
                totaleCrediti = Convert.ToDouble(tempTotaleCrediti);
                totaleFido = Convert.ToDouble(tempTotaleFido);
                return isFidoSuperato;
            } catch (Exception ex) {
                GlobalSettings.Log.Error(ex, null);
                return true;
            }
        }
    }
}
