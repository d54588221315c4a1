using System.Linq;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.ORM;

namespace VelroVel.Service.DTOService
{
    public class UtenteService : BaseDALService
    {
        public UtenteService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        /// <summary>
        /// The user's name; null for an unknown user.
        /// </summary>
        public string GetNomeUtente(int idUtente)
        {
            using (var context = GetVelroVelModelContext())
                return context.tabUtenti.Where(x => x.IdUtente == idUtente).Select(x => x.Nome).FirstOrDefault();
        }
    }

    public class PermessoService : BaseDALService
    {
        public PermessoService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public bool PossiedePermesso(int idUtente, PermessiUtente permesso)
        {
            var idPermesso = (int)permesso;
            using (var context = GetVelroVelModelContext())
                return context.tabPermessiUtenti.Any(x => x.IdUtente == idUtente && x.IdPermesso == idPermesso);
        }
    }

    /// <summary>
    /// The orders of the point of sale.
    /// </summary>
    public class ComandaService : BaseDALService
    {
        public ComandaService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        /// <summary>
        /// Moves a counter order to a room table: into the open order the table holds, whose id is
        /// given back, or, when it holds none, as the table's order.
        /// </summary>
        public int TrasformaComandaBancoAlTavolo(int idComanda, int idSala, int idTavolo, int idUtente)
        {
            using (var context = GetVelroVelModelContext(GlobalSettings.ConnStringPuntoCassa))
            {
                var comanda = context.tabComande.Single(x => x.IdComanda == idComanda);
                var alTavolo = context.tabComande.FirstOrDefault(x => x.IdSala == idSala && x.IdTavolo == idTavolo && !x.Chiusa && x.IdComanda != idComanda);
                if (alTavolo == null)
                {
                    comanda.IdSala = idSala;
                    comanda.IdTavolo = idTavolo;
                    comanda.IdUtente = idUtente;
                    alTavolo = comanda;
                }
                else
                {
                    foreach (var riga in context.tabComandeDettagli.Where(x => x.IdComanda == idComanda))
                        riga.IdComanda = alTavolo.IdComanda;
                    context.tabComande.Remove(comanda);
                }
                context.SaveChanges();
                return alTavolo.IdComanda;
            }
        }
    }
}
