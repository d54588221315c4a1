/*
 * Gives LINQ to SQL access to a database through one context whose properties each return the
 * Table<T> of a mapped entity class. Queries built on them run against the connection only when
 * enumerated, and SubmitChanges writes changes to tracked rows back.
 */
namespace ExportGIS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// LINQ to SQL context over the back-office database (SQL Server only), with the tables the
	/// GIS export reads.
	/// </summary>
	public class DataClassesDueDataContext : DataContext
	{
		/// <summary>
		/// Built from the Table and Column attributes of the entity classes and shared by every
		/// context instance, so one mapping model serves them all.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();

		public DataClassesDueDataContext(string connection) : base(connection, mappingSource)
		{
		}

		public Table<tabImpostazioni> tabImpostazionis => this.GetTable<tabImpostazioni>();

		public Table<tabTipoPagamenti> tabTipoPagamentis => this.GetTable<tabTipoPagamenti>();

		public Table<tabCausali> tabCausalis => this.GetTable<tabCausali>();

		public Table<tabConti> tabContis => this.GetTable<tabConti>();

		public Table<tabAliquoteIva> tabAliquoteIvas => this.GetTable<tabAliquoteIva>();

		public Table<tabComuni> tabComunis => this.GetTable<tabComuni>();

		public Table<tabDichiarazioneIntenti> tabDichiarazioneIntentis => this.GetTable<tabDichiarazioneIntenti>();

		public Table<tabBollettari> tabBollettaris => this.GetTable<tabBollettari>();

		public Table<tabTestateFatture> tabTestateFattures => this.GetTable<tabTestateFatture>();

		public Table<tabDettaglioFatture> tabDettaglioFattures => this.GetTable<tabDettaglioFatture>();

		public Table<tabClienti> tabClientis => this.GetTable<tabClienti>();
	}
}
