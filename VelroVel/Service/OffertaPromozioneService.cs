using System;
using System.Collections.Generic;
using VelroVel.DTO;
using VelroVel.ORM;

namespace VelroVel.Service
{
    public class OffertaPromozioneService : BaseDALService
    {
        public OffertaPromozioneService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public IEnumerable<DTOOffertaPromozione> GetByIdArticolo(int idArticolo)
        {
            throw new NotImplementedException("issue 4");
        }
    }
}
