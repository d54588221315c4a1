using Newtonsoft.Json;

namespace VelroVel.DTO.Mail
{
    /// <summary>
    /// A message to send: sender, recipients separated by ';', subject and body.
    /// </summary>
    public class DTOMailData
    {
        public string Mittente { get; set; }
        public string Destinatari { get; set; }
        public string Oggetto { get; set; }
        public string Corpo { get; set; }
        public bool IsHtml { get; set; }

        /// <summary>
        /// A deep copy made through JSON.
        /// </summary>
        public DTOMailData JSonClone()
        {
            return JsonConvert.DeserializeObject<DTOMailData>(JsonConvert.SerializeObject(this));
        }
    }
}
