/*
 * The EF6 context the services use. Each call to Create or to the constructor opens its own
 * context on the given connection string, and the services dispose each one through using. Its
 * DbSets expose every table the services query, while OnModelCreating fixes the table names and
 * the keys EF cannot infer. Entity classes not declared in these files, such as tabClienti, come
 * from the ExportGIS namespace.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using ExportGIS;

namespace VelroVel.ORM
{
    /// <summary>
    /// The EF6 model of the back-office and point-of-sale databases (same schema). Each entity maps
    /// to the table of its class name; the database exists already, so EF never creates it.
    /// </summary>
    public class VelroVelModelContext : DbContext
    {
        /// <summary>
        /// A static constructor runs once, before the first context is built, so the null
        /// initializer holds for every connection string, back office and point of sale alike.
        /// </summary>
        static VelroVelModelContext()
        {
            Database.SetInitializer<VelroVelModelContext>(null);
        }

        public VelroVelModelContext(string connectionString) : base(connectionString)
        {
        }

        public static VelroVelModelContext Create(string connectionString)
        {
            return new VelroVelModelContext(connectionString);
        }

        public DbSet<tabImpostazioni> tabImpostazioni { get; set; }
        public DbSet<tabBollettari> tabBollettari { get; set; }
        public DbSet<tabAliquoteIva> tabAliquoteIva { get; set; }
        public DbSet<tabTipoPagamenti> tabTipoPagamenti { get; set; }
        public DbSet<tabStati> tabStati { get; set; }
        public DbSet<tabConti> tabConti { get; set; }
        public DbSet<tabCausali> tabCausali { get; set; }
        public DbSet<tabTestateFatture> tabTestateFatture { get; set; }
        public DbSet<tabDettaglioFatture> tabDettaglioFatture { get; set; }
        public DbSet<tabClienti> tabClienti { get; set; }
        public DbSet<tabBarcodePesoStruct> tabBarcodePesoStruct { get; set; }
        public DbSet<tabDettaglio> tabDettaglio { get; set; }
        public DbSet<tabTipoSollecito> tabTipoSollecito { get; set; }
        public DbSet<tabTestateSolleciti> tabTestateSolleciti { get; set; }
        public DbSet<tabDettaglioSolleciti> tabDettaglioSolleciti { get; set; }
        public DbSet<tabOffertePromozioni> tabOffertePromozioni { get; set; }
        public DbSet<tabOffertePromozioniDettagli> tabOffertePromozioniDettagli { get; set; }
        public DbSet<tabStatiPromozioni> tabStatiPromozioni { get; set; }
        public DbSet<tabPromoQtaPerMagazzino> tabPromoQtaPerMagazzino { get; set; }
        public DbSet<tabMagazzini> tabMagazzini { get; set; }
        public DbSet<tabTestata> tabTestata { get; set; }
        public DbSet<tabBarcode> tabBarcode { get; set; }
        public DbSet<tabArticoli> tabArticoli { get; set; }
        public DbSet<tabListiniArticoli> tabListiniArticoli { get; set; }
        public DbSet<tabGiacenze> tabGiacenze { get; set; }
        public DbSet<tabNumeratori> tabNumeratori { get; set; }
        public DbSet<tabComande> tabComande { get; set; }
        public DbSet<tabComandeDettagli> tabComandeDettagli { get; set; }
        public DbSet<tabColli> tabColli { get; set; }
        public DbSet<tabStatiArticolo> tabStatiArticolo { get; set; }
        public DbSet<tabUtenti> tabUtenti { get; set; }
        public DbSet<tabPermessiUtenti> tabPermessiUtenti { get; set; }
        public DbSet<tabMovimentiCassetto> tabMovimentiCassetto { get; set; }
        public DbSet<tabDestinazioni> tabDestinazioni { get; set; }
        public DbSet<tabScadenze> tabScadenze { get; set; }
        public DbSet<tabTestateMovimentiMagazzino> tabTestateMovimentiMagazzino { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // This replaces EF6's default pluralized table names: without it, tabBarcode would map
            // to a table named tabBarcodes.
            modelBuilder.Types().Configure(t => t.ToTable(t.ClrType.Name));
            // DatabaseGeneratedOption.None here, and for tabBollettari and tabTipoPagamenti, means
            // the database does not generate these keys, so an insert must carry the id it wants;
            // EF sends the value as given, 0 included.
            modelBuilder.Entity<tabImpostazioni>().HasKey(x => x.idImpostazione).Property(x => x.idImpostazione).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            modelBuilder.Entity<tabBollettari>().HasKey(x => x.ID).Property(x => x.ID).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // HasKey is given explicitly because key names like Codice or IdCausale match neither
            // EF's Id nor its type-name-plus-Id convention; where such a key is numeric, EF treats
            // it as database-generated by default.
            modelBuilder.Entity<tabAliquoteIva>().HasKey(x => x.Codice);
            modelBuilder.Entity<tabTipoPagamenti>().HasKey(x => x.IdPagamento).Property(x => x.IdPagamento).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            modelBuilder.Entity<tabStati>().HasKey(x => x.ID);
            modelBuilder.Entity<tabConti>().HasKey(x => x.ID);
            modelBuilder.Entity<tabCausali>().HasKey(x => x.IdCausale);
            modelBuilder.Entity<tabTestateFatture>().HasKey(x => x.IdTestata);
            modelBuilder.Entity<tabDettaglioFatture>().HasKey(x => x.IdDettaglio);
            modelBuilder.Entity<tabClienti>().HasKey(x => x.IdCLiente);
        }
    }
}
