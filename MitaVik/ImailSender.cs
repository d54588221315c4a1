/*
 * IDispatch contract: set DatiMail, call inizializza with a log file path, then SendMail returns a
 * bool.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO.Mail;


namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ImailSender
    {
        DTOMailData DatiMail { get; set; }
        void inizializza(string logfile);
        bool SendMail();
    }
}
