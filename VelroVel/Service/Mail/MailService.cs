using System;
using VelroVel.DTO.Mail;
using VelroVel.ORM;

namespace VelroVel.Service.Mail
{
    public class MailService : BaseDALService
    {
        private readonly DTOMailData _datiMail;

        public MailService(OptionManagerIdentifier optionManagerIdentifier, DTOMailData datiMail) : base(optionManagerIdentifier)
        {
            _datiMail = datiMail;
        }

        public void SendMail() { throw new NotImplementedException("issue 8"); }
    }
}
