/*
 * Maps one invoice header row for LINQ to SQL. The links to customer, reason, payment and
 * destination are plain nullable ids, and the booklet is a text value, so related rows are found
 * by querying the other tables with these keys. Three charges each pair a nullable amount with its
 * own text VAT code, kept apart from the invoice lines. The lines point back to a header by its
 * IdTestata. Setters raise change events for a tracking DataContext.
 */
namespace ExportGIS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;
	/// <summary>
	/// Maps dbo.tabTestateFatture: one invoice header, with its customer, reason, payment, destination and the stamp, collection and transport charges.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tabTestateFatture")]
	public class tabTestateFatture : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// LINQ to SQL writes these private fields directly when loading rows, bypassing the
		/// setters, so loading raises no change events.
		/// </summary>
		private int _IdTestata;
		
		private System.Nullable<int> _IdCliente;
		
		private System.Nullable<int> _IdCausale;
		
		private System.Nullable<int> _IdPagamento;
		
		private System.Nullable<int> _IdDestinazione;
		
		private System.Nullable<System.DateTime> _DataDocumento;
		
		private System.Nullable<int> _NumeroDocumento;
		
		private string _Bollettario;
		
		private System.Nullable<double> _SpeseBollo;
		
		private System.Nullable<double> _SpeseIncasso;
		
		private System.Nullable<double> _SpeseTrasporto;
		
		private string _CodiceIvaSpeseBollo;
		
		private string _CodiceIvaSpeseIncasso;
		
		private string _CodiceIvaSpeseTrasporto;
		
		private System.Nullable<double> _TotIvato;
		
		/// <summary>
		/// ABI and CAB are bank identifiers held in separate fields; nothing here requires both or
		/// neither.
		/// </summary>
		private string _ABI;
		
		private string _CAB;

		/// <summary>
		/// Parameterless constructor that LINQ to SQL uses to create headers before filling the
		/// Storage fields from each row.
		/// </summary>
		public tabTestateFatture()
		{
		}
		
		/// <summary>
		/// Identity key, and also the number that invoice lines store in their own IdTestata; it
		/// exists only once the header is inserted, so lines can take it only after SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTestata", DbType="Int NOT NULL IDENTITY", AutoSync=AutoSync.OnInsert, IsPrimaryKey=true, IsDbGenerated=true)]
		public int IdTestata
		{
			get
			{
				return this._IdTestata;
			}
			set
			{
				if ((this._IdTestata != value))
				{
					this.SendPropertyChanging();
					this._IdTestata = value;
					this.SendPropertyChanged("IdTestata");
				}
			}
		}
		
		/// <summary>
		/// Nullable: a header may name no customer, and comparing a customer key with a null id
		/// never matches.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCliente", DbType="Int")]
		public System.Nullable<int> IdCliente
		{
			get
			{
				return this._IdCliente;
			}
			set
			{
				if ((this._IdCliente != value))
				{
					this.SendPropertyChanging();
					this._IdCliente = value;
					this.SendPropertyChanged("IdCliente");
				}
			}
		}
		
		/// <summary>
		/// Reason id pointing into the reasons table, whose flags tell whether the document counts
		/// as a sale invoice.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCausale", DbType="Int")]
		public System.Nullable<int> IdCausale
		{
			get
			{
				return this._IdCausale;
			}
			set
			{
				if ((this._IdCausale != value))
				{
					this.SendPropertyChanging();
					this._IdCausale = value;
					this.SendPropertyChanged("IdCausale");
				}
			}
		}
		
		/// <summary>
		/// The invoice's own payment id, separate from the customer's payment id, so the two may
		/// differ.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDestinazione", DbType="Int")]
		public System.Nullable<int> IdDestinazione
		{
			get
			{
				return this._IdDestinazione;
			}
			set
			{
				if ((this._IdDestinazione != value))
				{
					this.SendPropertyChanging();
					this._IdDestinazione = value;
					this.SendPropertyChanged("IdDestinazione");
				}
			}
		}
		
		/// <summary>
		/// Nullable date; String.Format turns a null value into an empty string rather than
		/// throwing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDocumento", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataDocumento
		{
			get
			{
				return this._DataDocumento;
			}
			set
			{
				if ((this._DataDocumento != value))
				{
					this.SendPropertyChanging();
					this._DataDocumento = value;
					this.SendPropertyChanged("DataDocumento");
				}
			}
		}
		
		/// <summary>
		/// Nullable int; when concatenated into text, a null number becomes an empty string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroDocumento", DbType="Int")]
		public System.Nullable<int> NumeroDocumento
		{
			get
			{
				return this._NumeroDocumento;
			}
			set
			{
				if ((this._NumeroDocumento != value))
				{
					this.SendPropertyChanging();
					this._NumeroDocumento = value;
					this.SendPropertyChanged("NumeroDocumento");
				}
			}
		}
		
		/// <summary>
		/// Names the booklet by its text rather than by an id, so the booklet row is matched by
		/// comparing this string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bollettario", DbType="NVarChar(100)")]
		public string Bollettario
		{
			get
			{
				return this._Bollettario;
			}
			set
			{
				if ((this._Bollettario != value))
				{
					this.SendPropertyChanging();
					this._Bollettario = value;
					this.SendPropertyChanged("Bollettario");
				}
			}
		}
		
		/// <summary>
		/// Null and 0 are distinct stored values, and a null amount must be given a default before
		/// arithmetic.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpeseBollo", DbType="Float")]
		public System.Nullable<double> SpeseBollo
		{
			get
			{
				return this._SpeseBollo;
			}
			set
			{
				if ((this._SpeseBollo != value))
				{
					this.SendPropertyChanging();
					this._SpeseBollo = value;
					this.SendPropertyChanged("SpeseBollo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpeseIncasso", DbType="Float")]
		public System.Nullable<double> SpeseIncasso
		{
			get
			{
				return this._SpeseIncasso;
			}
			set
			{
				if ((this._SpeseIncasso != value))
				{
					this.SendPropertyChanging();
					this._SpeseIncasso = value;
					this.SendPropertyChanged("SpeseIncasso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpeseTrasporto", DbType="Float")]
		public System.Nullable<double> SpeseTrasporto
		{
			get
			{
				return this._SpeseTrasporto;
			}
			set
			{
				if ((this._SpeseTrasporto != value))
				{
					this.SendPropertyChanging();
					this._SpeseTrasporto = value;
					this.SendPropertyChanged("SpeseTrasporto");
				}
			}
		}
		
		/// <summary>
		/// VAT code of the stamp charge, independent of the codes on the invoice lines; it may be
		/// set even when the amount is null or zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodiceIvaSpeseBollo", DbType="NVarChar(100)")]
		public string CodiceIvaSpeseBollo
		{
			get
			{
				return this._CodiceIvaSpeseBollo;
			}
			set
			{
				if ((this._CodiceIvaSpeseBollo != value))
				{
					this.SendPropertyChanging();
					this._CodiceIvaSpeseBollo = value;
					this.SendPropertyChanged("CodiceIvaSpeseBollo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodiceIvaSpeseIncasso", DbType="NVarChar(100)")]
		public string CodiceIvaSpeseIncasso
		{
			get
			{
				return this._CodiceIvaSpeseIncasso;
			}
			set
			{
				if ((this._CodiceIvaSpeseIncasso != value))
				{
					this.SendPropertyChanging();
					this._CodiceIvaSpeseIncasso = value;
					this.SendPropertyChanged("CodiceIvaSpeseIncasso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodiceIvaSpeseTrasporto", DbType="NVarChar(100)")]
		public string CodiceIvaSpeseTrasporto
		{
			get
			{
				return this._CodiceIvaSpeseTrasporto;
			}
			set
			{
				if ((this._CodiceIvaSpeseTrasporto != value))
				{
					this.SendPropertyChanging();
					this._CodiceIvaSpeseTrasporto = value;
					this.SendPropertyChanged("CodiceIvaSpeseTrasporto");
				}
			}
		}
		
		/// <summary>
		/// Stored VAT-inclusive total; nothing in this class recomputes it from the lines and
		/// charges, so it can disagree with them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotIvato", DbType="Float")]
		public System.Nullable<double> TotIvato
		{
			get
			{
				return this._TotIvato;
			}
			set
			{
				if ((this._TotIvato != value))
				{
					this.SendPropertyChanging();
					this._TotIvato = value;
					this.SendPropertyChanged("TotIvato");
				}
			}
		}
		
		/// <summary>
		/// Kept as text so leading zeros are preserved; it is not checked against any bank table
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ABI", DbType="NVarChar(100)")]
		public string ABI
		{
			get
			{
				return this._ABI;
			}
			set
			{
				if ((this._ABI != value))
				{
					this.SendPropertyChanging();
					this._ABI = value;
					this.SendPropertyChanged("ABI");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CAB", DbType="NVarChar(100)")]
		public string CAB
		{
			get
			{
				return this._CAB;
			}
			set
			{
				if ((this._CAB != value))
				{
					this.SendPropertyChanging();
					this._CAB = value;
					this.SendPropertyChanged("CAB");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends the shared empty-named arguments, so listeners learn that the header is changing
		/// but not which field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called only after the new value is stored, so a handler that reads the property sees the
		/// new value.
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
