/*
 * Maps dbo.tabImpostazioni rows to LINQ to SQL objects with the key idImpostazione and the text
 * columns descrizione, Valore and UtenteUltimoAccesso. Each setter raises PropertyChanging, writes
 * the field and raises PropertyChanged, and does so only when the new value differs from the
 * stored one.
 */
namespace ExportGIS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tabImpostazioni")]
	public class tabImpostazioni : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _idImpostazione;
		
		private string _descrizione;
		
		private string _Valore;
		
		private string _UtenteUltimoAccesso;
		public tabImpostazioni()
		{
		}
		
		/// <summary>
		/// idImpostazione is the key and is not generated by the database, so lookups and inserts
		/// depend on the caller using the right number. A new object starts at 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idImpostazione", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int idImpostazione
		{
			get
			{
				return this._idImpostazione;
			}
			set
			{
				if ((this._idImpostazione != value))
				{
					this.SendPropertyChanging();
					this._idImpostazione = value;
					this.SendPropertyChanged("idImpostazione");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descrizione", DbType="NVarChar(400)")]
		public string descrizione
		{
			get
			{
				return this._descrizione;
			}
			set
			{
				if ((this._descrizione != value))
				{
					this.SendPropertyChanging();
					this._descrizione = value;
					this.SendPropertyChanged("descrizione");
				}
			}
		}
		
		/// <summary>
		/// Valore is NVarChar(MAX), so it has no practical length limit. Any text, including an
		/// empty string, is stored as given, and nothing here parses it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Valore", DbType="NVarChar(MAX)")]
		public string Valore
		{
			get
			{
				return this._Valore;
			}
			set
			{
				if ((this._Valore != value))
				{
					this.SendPropertyChanging();
					this._Valore = value;
					this.SendPropertyChanged("Valore");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UtenteUltimoAccesso", DbType="NVarChar(255)")]
		public string UtenteUltimoAccesso
		{
			get
			{
				return this._UtenteUltimoAccesso;
			}
			set
			{
				if ((this._UtenteUltimoAccesso != value))
				{
					this.SendPropertyChanging();
					this._UtenteUltimoAccesso = value;
					this.SendPropertyChanged("UtenteUltimoAccesso");
				}
			}
		}
		/// <summary>
		/// Handlers added here run synchronously inside each setter: PropertyChanging before the
		/// field changes and PropertyChanged after.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
