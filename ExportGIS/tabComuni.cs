/*
 * Maps dbo.tabComuni rows to objects for LINQ to SQL. Every column property follows one pattern:
 * an unchanged value is ignored. Otherwise PropertyChanging fires before the field is written and
 * PropertyChanged fires after it with the property's name, which lets a tracking DataContext
 * record the row as modified. The integer id is the key, and every other column may be null, with
 * nullable int, double and DateTime types for the non-text ones.
 */
namespace ExportGIS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tabComuni")]
	public class tabComuni : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging this class raises; its property name is empty, so it
		/// never identifies the column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _Codice;
		
		private string _Descrizione;
		
		private string _Provincia;
		
		private string _CAP;
		
		private string _CodiceRegione;
		
		private System.Nullable<int> _idZona;
		
		private System.Nullable<System.DateTime> _DataAgg;
		
		private string _Lat;
		
		private string _Lng;
		
		private string _UtenteUltimoAccesso;
		
		private System.Nullable<double> _CodiceStato;

		public tabComuni()
		{
		}
		/// <summary>
		/// id is the primary key and is not generated by the database. A new row needs a value
		/// chosen by the caller, and a default-constructed object has 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		/// <summary>
		/// Unlike tabAliquoteIva, where Codice is a 4-character NOT NULL key, here it is an
		/// ordinary nullable column of the same length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codice", DbType="NVarChar(4)")]
		public string Codice
		{
			get
			{
				return this._Codice;
			}
			set
			{
				if ((this._Codice != value))
				{
					this.SendPropertyChanging();
					this._Codice = value;
					this.SendPropertyChanged("Codice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descrizione", DbType="NVarChar(40)")]
		public string Descrizione
		{
			get
			{
				return this._Descrizione;
			}
			set
			{
				if ((this._Descrizione != value))
				{
					this.SendPropertyChanging();
					this._Descrizione = value;
					this.SendPropertyChanged("Descrizione");
				}
			}
		}
		
		/// <summary>
		/// Provincia is limited to 2 characters and CodiceRegione to 1. The database checks the
		/// length on submit; these setters do not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Provincia", DbType="NVarChar(2)")]
		public string Provincia
		{
			get
			{
				return this._Provincia;
			}
			set
			{
				if ((this._Provincia != value))
				{
					this.SendPropertyChanging();
					this._Provincia = value;
					this.SendPropertyChanged("Provincia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CAP", DbType="NVarChar(8)")]
		public string CAP
		{
			get
			{
				return this._CAP;
			}
			set
			{
				if ((this._CAP != value))
				{
					this.SendPropertyChanging();
					this._CAP = value;
					this.SendPropertyChanged("CAP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodiceRegione", DbType="NVarChar(1)")]
		public string CodiceRegione
		{
			get
			{
				return this._CodiceRegione;
			}
			set
			{
				if ((this._CodiceRegione != value))
				{
					this.SendPropertyChanging();
					this._CodiceRegione = value;
					this.SendPropertyChanged("CodiceRegione");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idZona", DbType="Int")]
		public System.Nullable<int> idZona
		{
			get
			{
				return this._idZona;
			}
			set
			{
				if ((this._idZona != value))
				{
					this.SendPropertyChanging();
					this._idZona = value;
					this.SendPropertyChanged("idZona");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataAgg", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataAgg
		{
			get
			{
				return this._DataAgg;
			}
			set
			{
				if ((this._DataAgg != value))
				{
					this.SendPropertyChanging();
					this._DataAgg = value;
					this.SendPropertyChanged("DataAgg");
				}
			}
		}
		
		/// <summary>
		/// Lat and Lng are stored as text of up to 50 characters, not as numbers. The code here
		/// does no parsing or range check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lat", DbType="NVarChar(50)")]
		public string Lat
		{
			get
			{
				return this._Lat;
			}
			set
			{
				if ((this._Lat != value))
				{
					this.SendPropertyChanging();
					this._Lat = value;
					this.SendPropertyChanged("Lat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lng", DbType="NVarChar(50)")]
		public string Lng
		{
			get
			{
				return this._Lng;
			}
			set
			{
				if ((this._Lng != value))
				{
					this.SendPropertyChanging();
					this._Lng = value;
					this.SendPropertyChanged("Lng");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodiceStato", DbType="Float")]
		public System.Nullable<double> CodiceStato
		{
			get
			{
				return this._CodiceStato;
			}
			set
			{
				// CodiceStato is a nullable double compared exactly. Two values that differ only
				// in the last bit count as different and raise events, while null over null raises
				// none.
				if ((this._CodiceStato != value))
				{
					this.SendPropertyChanging();
					this._CodiceStato = value;
					this.SendPropertyChanged("CodiceStato");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each accepted write, and never on a write of an equal value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates a fresh argument for each notification, carrying the name the setter passes.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
