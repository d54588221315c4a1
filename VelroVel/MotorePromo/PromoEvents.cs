using VelroVel.DTO;

namespace VelroVel.MotorePromo.Services
{
    /// <summary>
    /// Progress of a long job: step numStep of maxStep.
    /// </summary>
    public delegate void StepEvent(int numStep, int maxStep, string description);

    /// <summary>
    /// Raised for each promotion detail applied to a document, with the quantity it took.
    /// </summary>
    public delegate void ApplicatoDettaglioPromoEvent(int idTestataPromo, string idDettaglioPromo, double quantita,
        DTOOffertaPromozioneDettaglio dettaglio, DTOOffertaPromozione testata);

    /// <summary>
    /// A promotion active on a document, with the quantity it covers.
    /// </summary>
    public class ConfrontoPromo
    {
        public int idTestataPromo { get; set; }
        public string idDettaglioPromo { get; set; }
        public double QtaDettaglioPromo { get; set; }
        public DTOOffertaPromozioneDettaglio DettaglioDiRiferimento { get; set; }
        public DTOOffertaPromozione TestataDiRiferimento { get; set; }
    }
}
