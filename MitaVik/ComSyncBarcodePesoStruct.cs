/*
 * Replaces the scale barcode structure table in the till database with a copy of the one in the
 * back office database.
 */
using VelroVel.ORM;
using MitaVik.Core;

namespace MitaVik {
    public class ComSyncBarcodePesoStruct : ISincronizzatoreDati {
        #region Interface Implementation: ISincronizzatoreDati

        public void Sincronizza() {
            using (var contextBackoffice = GlobalSettings.GetVelroVelModelContext(GlobalSettings.ConnStringBackoffice)) {
                using (var contextPdc = GlobalSettings.GetVelroVelModelContext(GlobalSettings.ConnStringPuntoCassa)) {
                    // This is only a query, and it runs when the loop below enumerates it.
                    var listaSrcEntities = contextBackoffice.tabBarcodePesoStruct;
                    //Rimuove tutti i dati dalla tabella puntocassa
                    contextPdc.tabBarcodePesoStruct.RemoveRange(contextPdc.tabBarcodePesoStruct);
                    //Copia i dati da Backoffice a Puntocassa stando attento ad impostare correttamente i flag EntityState...
                    foreach (var item in listaSrcEntities) {
                        // Each entity is detached from the back office context and marked Added in
                        // the till context, so it is inserted there as a new row.
                        contextBackoffice.Entry(item).State = System.Data.Entity.EntityState.Detached;
                        contextPdc.Entry(item).State = System.Data.Entity.EntityState.Added;
                    }
                    // One SaveChanges call commits the removals and the inserts together.
                    contextPdc.SaveChanges();
                }
            }
        }
        #endregion
    }
}
