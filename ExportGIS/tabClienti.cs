/*
 * Maps a customer row for LINQ to SQL and keeps each column in the private field named by its
 * Storage setting. Rows loaded from the database fill those fields directly and raise no change
 * events. Only later assignments go through the setters, which raise PropertyChanging and
 * PropertyChanged so a DataContext can mark the row for update. No association attributes are
 * declared, so linked accounts, payments or countries are reached only by querying their tables
 * with the stored ids.
 */
namespace ExportGIS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;
	/// <summary>
	/// Maps dbo.tabClienti: the customer registry, with its account, payment, VAT code, country (IdStato) and credit limit (Fido).
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tabClienti")]
	public class tabClienti : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Static, so one instance is shared by all customer objects; it holds no per-call state.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdCLiente;
		
		private string _RagioneSociale1;
		
		private string _RagioneSociale2;
		
		private string _CodiceFiscale;
		
		/// <summary>
		/// Tax number and fiscal code are separate strings, and neither is validated or formatted
		/// here.
		/// </summary>
		private string _PartitaIva;
		
		private string _Indirizzo;
		
		private string _CAP;
		
		private string _Paese;
		
		private string _Provincia;
		
		private string _Telefono;
		
		private string _Telefono2;
		
		private string _Fax;
		
		private string _Email;
		
		private string _SitoInternet;
		
		private string _CodiceIvaCliente;
		
		private System.Nullable<bool> _PersonaFisica;
		
		private System.Nullable<System.DateTime> _DataNascita;
		
		private System.Nullable<int> _IdConto;
		
		private System.Nullable<int> _IdPagamento;
		
		private System.Nullable<int> _IdStato;
		
		private System.Nullable<double> _Fido;

		/// <summary>
		/// Parameterless constructor that LINQ to SQL needs to create objects when reading rows;
		/// every field starts at its default, with nulls and a zero key.
		/// </summary>
		public tabClienti()
		{
		}
		
		/// <summary>
		/// The ColumnAttribute has no Name, so the property name, casing included, is the column
		/// name; the database generates the value on insert and AutoSync copies it back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCLiente", DbType="Int NOT NULL IDENTITY", AutoSync=AutoSync.OnInsert, IsPrimaryKey=true, IsDbGenerated=true)]
		public int IdCLiente
		{
			get
			{
				return this._IdCLiente;
			}
			set
			{
				// Assigning the value it already holds raises no event, so the row is not marked
				// as changed.
				if ((this._IdCLiente != value))
				{
					this.SendPropertyChanging();
					this._IdCLiente = value;
					this.SendPropertyChanged("IdCLiente");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(100) columns map to string, and nothing in this class limits a value to 100
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RagioneSociale1", DbType="NVarChar(100)")]
		public string RagioneSociale1
		{
			get
			{
				return this._RagioneSociale1;
			}
			set
			{
				// String inequality is ordinal and case-sensitive, so changing only the letter
				// case still counts as a change.
				if ((this._RagioneSociale1 != value))
				{
					this.SendPropertyChanging();
					this._RagioneSociale1 = value;
					this.SendPropertyChanged("RagioneSociale1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RagioneSociale2", DbType="NVarChar(100)")]
		public string RagioneSociale2
		{
			get
			{
				return this._RagioneSociale2;
			}
			set
			{
				if ((this._RagioneSociale2 != value))
				{
					this.SendPropertyChanging();
					this._RagioneSociale2 = value;
					this.SendPropertyChanged("RagioneSociale2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodiceFiscale", DbType="NVarChar(100)")]
		public string CodiceFiscale
		{
			get
			{
				return this._CodiceFiscale;
			}
			set
			{
				if ((this._CodiceFiscale != value))
				{
					this.SendPropertyChanging();
					this._CodiceFiscale = value;
					this.SendPropertyChanged("CodiceFiscale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartitaIva", DbType="NVarChar(100)")]
		public string PartitaIva
		{
			get
			{
				return this._PartitaIva;
			}
			set
			{
				if ((this._PartitaIva != value))
				{
					this.SendPropertyChanging();
					this._PartitaIva = value;
					this.SendPropertyChanged("PartitaIva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indirizzo", DbType="NVarChar(100)")]
		public string Indirizzo
		{
			get
			{
				return this._Indirizzo;
			}
			set
			{
				if ((this._Indirizzo != value))
				{
					this.SendPropertyChanging();
					this._Indirizzo = value;
					this.SendPropertyChanged("Indirizzo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CAP", DbType="NVarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Paese", DbType="NVarChar(100)")]
		public string Paese
		{
			get
			{
				return this._Paese;
			}
			set
			{
				if ((this._Paese != value))
				{
					this.SendPropertyChanging();
					this._Paese = value;
					this.SendPropertyChanged("Paese");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Provincia", DbType="NVarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Telefono", DbType="NVarChar(100)")]
		public string Telefono
		{
			get
			{
				return this._Telefono;
			}
			set
			{
				if ((this._Telefono != value))
				{
					this.SendPropertyChanging();
					this._Telefono = value;
					this.SendPropertyChanged("Telefono");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Telefono2", DbType="NVarChar(100)")]
		public string Telefono2
		{
			get
			{
				return this._Telefono2;
			}
			set
			{
				if ((this._Telefono2 != value))
				{
					this.SendPropertyChanging();
					this._Telefono2 = value;
					this.SendPropertyChanged("Telefono2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fax", DbType="NVarChar(100)")]
		public string Fax
		{
			get
			{
				return this._Fax;
			}
			set
			{
				if ((this._Fax != value))
				{
					this.SendPropertyChanging();
					this._Fax = value;
					this.SendPropertyChanged("Fax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(100)")]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SitoInternet", DbType="NVarChar(100)")]
		public string SitoInternet
		{
			get
			{
				return this._SitoInternet;
			}
			set
			{
				if ((this._SitoInternet != value))
				{
					this.SendPropertyChanging();
					this._SitoInternet = value;
					this.SendPropertyChanged("SitoInternet");
				}
			}
		}
		
		/// <summary>
		/// Held as a text code rather than a numeric id, so matching it to a rate means comparing
		/// codes by value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodiceIvaCliente", DbType="NVarChar(100)")]
		public string CodiceIvaCliente
		{
			get
			{
				return this._CodiceIvaCliente;
			}
			set
			{
				if ((this._CodiceIvaCliente != value))
				{
					this.SendPropertyChanging();
					this._CodiceIvaCliente = value;
					this.SendPropertyChanged("CodiceIvaCliente");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit gives three distinct states (null, true and false), and moving between any
		/// two of them raises the change events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonaFisica", DbType="Bit")]
		public System.Nullable<bool> PersonaFisica
		{
			get
			{
				return this._PersonaFisica;
			}
			set
			{
				if ((this._PersonaFisica != value))
				{
					this.SendPropertyChanging();
					this._PersonaFisica = value;
					this.SendPropertyChanged("PersonaFisica");
				}
			}
		}
		
		/// <summary>
		/// SQL DateTime holds a narrower range than System.DateTime, so an early value such as
		/// DateTime.MinValue fails when submitted; null is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataNascita", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataNascita
		{
			get
			{
				return this._DataNascita;
			}
			set
			{
				if ((this._DataNascita != value))
				{
					this.SendPropertyChanging();
					this._DataNascita = value;
					this.SendPropertyChanged("DataNascita");
				}
			}
		}
		
		/// <summary>
		/// Ids of rows in other tables are stored as plain nullable numbers, and this class
		/// enforces no foreign key or lookup.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdConto", DbType="Int")]
		public System.Nullable<int> IdConto
		{
			get
			{
				return this._IdConto;
			}
			set
			{
				if ((this._IdConto != value))
				{
					this.SendPropertyChanging();
					this._IdConto = value;
					this.SendPropertyChanged("IdConto");
				}
			}
		}
		
		/// <summary>
		/// The customer's payment id, separate from the payment id on each invoice header; nothing
		/// here ties the two together.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPagamento", DbType="Int")]
		public System.Nullable<int> IdPagamento
		{
			get
			{
				return this._IdPagamento;
			}
			set
			{
				if ((this._IdPagamento != value))
				{
					this.SendPropertyChanging();
					this._IdPagamento = value;
					this.SendPropertyChanged("IdPagamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStato", DbType="Int")]
		public System.Nullable<int> IdStato
		{
			get
			{
				return this._IdStato;
			}
			set
			{
				if ((this._IdStato != value))
				{
					this.SendPropertyChanging();
					this._IdStato = value;
					this.SendPropertyChanged("IdStato");
				}
			}
		}
		
		/// <summary>
		/// Float maps to double, so amounts carry binary rounding, and a null value stays distinct
		/// from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fido", DbType="Float")]
		public System.Nullable<double> Fido
		{
			get
			{
				return this._Fido;
			}
			set
			{
				// For a nullable double, null and 0 are unequal, and NaN never equals itself, so
				// assigning NaN always raises the events.
				if ((this._Fido != value))
				{
					this.SendPropertyChanging();
					this._Fido = value;
					this.SendPropertyChanged("Fido");
				}
			}
		}
		
		/// <summary>
		/// A DataContext that tracks this object subscribes here; with no subscriber the setters
		/// just store values.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends the shared empty-named argument, so a listener learns that this object is about to
		/// change but not which property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new arguments on each call, naming the property just assigned; handlers run
		/// synchronously within the setter.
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
