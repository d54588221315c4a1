using System.ComponentModel.DataAnnotations;

namespace VelroVel.ORM
{
    public class tabTipoSollecito
    {
        [Key]
        public int ID { get; set; }
        public string Descrizione { get; set; }
        public int GiorniRitardo { get; set; }
    }
}

namespace VelroVel.ORM
{
    public class tabTestateSolleciti
    {
        [Key]
        public int ID { get; set; }
        public int IdCliente { get; set; }
        public int? IdTipoSollecito { get; set; }
        public System.DateTime Data { get; set; }
        public string Note { get; set; }
    }

    public class tabDettaglioSolleciti
    {
        [Key]
        public int ID { get; set; }
        public int IDTestata { get; set; }
        public int IdTestataFattura { get; set; }
        public double Importo { get; set; }
        public int? IdPagamento { get; set; }
    }
}
