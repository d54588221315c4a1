/*
 * Builds one mail message from the DTO and sends it over SMTP, using the host, port, default
 * sender and credentials that OptionManagerService reads at send time. The options are read again
 * on every SendMail call, so a changed setting applies to the next message without a new service.
 */
using System.Net;
using System.Net.Mail;
using VelroVel.DTO.Mail;
using VelroVel.ORM;

namespace VelroVel.Service.Mail
{
    /// <summary>
    /// Sends a message through the SMTP server of the options (host, port, sender when the message
    /// has none, and credentials when a user is set).
    /// </summary>
    public class MailService : BaseDALService
    {
        private readonly DTOMailData _datiMail;

        public MailService(OptionManagerIdentifier optionManagerIdentifier, DTOMailData datiMail) : base(optionManagerIdentifier)
        {
            _datiMail = datiMail;
        }

        public void SendMail()
        {
            var opzioni = new OptionManagerService(OptionManagerIdentifier);
            var mittente = string.IsNullOrEmpty(_datiMail.Mittente) ? opzioni.SmtpMittente.OptionValue : _datiMail.Mittente;
            using (var messaggio = new MailMessage { From = new MailAddress(mittente), Subject = _datiMail.Oggetto, Body = _datiMail.Corpo, IsBodyHtml = _datiMail.IsHtml })
            using (var client = new SmtpClient(opzioni.SmtpHost.OptionValue, opzioni.SmtpPort.OptionValue))
            {
                // Destinatari is a semicolon-separated list: empty entries are dropped and each
                // address is trimmed, so a value like "one; ;two" adds two recipients.
                foreach (var destinatario in _datiMail.Destinatari.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
                    messaggio.To.Add(destinatario.Trim());
                // The password is used only together with a user name, and with no user the client
                // sends without credentials.
                if (!string.IsNullOrEmpty(opzioni.SmtpUtente.OptionValue))
                    client.Credentials = new NetworkCredential(opzioni.SmtpUtente.OptionValue, opzioni.SmtpPassword.OptionValue);
                client.Send(messaggio);
            }
        }
    }
}
