using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VelroVel.DTO;
using VelroVel.ORM;

namespace VelroVel.Service
{
    /// <summary>
    /// The scale-barcode structures of the back office or, with isPuntoCassa, of the point of sale.
    /// </summary>
    public class BarcodePesoStructService : BaseService<DTOBarcodePesoStruct, tabBarcodePesoStruct, GenericContext>
    {
        public const int TipoPeso = 1;
        public const int TipoPrezzo = 2;

        private readonly bool _isPuntoCassa;

        public BarcodePesoStructService(OptionManagerIdentifier optionManagerIdentifier, bool isPuntoCassa) : base(optionManagerIdentifier, new GenericContext())
        {
            _isPuntoCassa = isPuntoCassa;
        }

        protected override DTOConnToken ConnToken => _isPuntoCassa ? GlobalSettings.ConnStringPuntoCassa : GlobalSettings.ConnStringBackoffice;

        public List<DTOTipoBcBilancia> GetTipiBarcodePesoStruct()
        {
            return new List<DTOTipoBcBilancia>
            {
                new DTOTipoBcBilancia { idTipo = TipoPeso, Descrizione = "Peso" },
                new DTOTipoBcBilancia { idTipo = TipoPrezzo, Descrizione = "Prezzo" }
            };
        }

        public ViewBarcodePesoStruct GetView(DTOBarcodePesoStruct item)
        {
            return new ViewBarcodePesoStruct
            {
                idRiga = item.idRiga,
                Descrizione = item.Descrizione,
                Prefisso = item.Prefisso,
                LunghezzaBarcode = item.LunghezzaBarcode,
                Tipo = GetTipiBarcodePesoStruct().FirstOrDefault(x => x.idTipo == item.idTipo)?.Descrizione
            };
        }

        /// <summary>
        /// Stores a new structure and gives its id, also written into the item.
        /// </summary>
        public int? Insert(DTOBarcodePesoStruct item)
        {
            item.idRiga = 0;
            item.idRiga = UpdateOrInsert(item).Value;
            return item.idRiga;
        }

        public void Update(DTOBarcodePesoStruct item)
        {
            UpdateOrInsert(item);
        }

        /// <summary>
        /// The structure a scanned barcode fits (its length and prefix), with the article code and
        /// the weight or price read from it; null when none fits.
        /// </summary>
        public DTOBarcodePesoStruct GetMatch(string barcode)
        {
            var match = GetAll().FirstOrDefault(x => x.LunghezzaBarcode == barcode.Length && barcode.StartsWith(x.Prefisso ?? ""));
            if (match == null)
                return null;
            match.CodiceArticolo = barcode.Substring(match.InizioCodice - 1, match.LunghezzaCodice);
            match.Valore = long.Parse(barcode.Substring(match.InizioValore - 1, match.LunghezzaValore), CultureInfo.InvariantCulture) / Math.Pow(10, match.Decimali);
            return match;
        }
    }
}
