/*
 * Maps one invoice line for LINQ to SQL, holding its amounts as nullable doubles along with a VAT
 * code, an account id and a flag on how its prices relate to VAT. A line belongs to a header only
 * through the IdTestata number. With no association declared, a header's lines are read by
 * filtering this table on that id. Setters raise the change events that let a tracking DataContext
 * update edited lines.
 */
namespace ExportGIS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;
	/// <summary>
	/// Maps dbo.tabDettaglioFatture: one invoice line with its VAT code, revenue account and totals.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tabDettaglioFatture")]
	public class tabDettaglioFatture : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdDettaglio;
		
		/// <summary>
		/// Nullable header id: a line with NULL here belongs to no header and never matches an
		/// equality filter on a header number.
		/// </summary>
		private System.Nullable<int> _IdTestata;
		
		private string _CodiceIva;
		
		/// <summary>
		/// Three states (true, false and null), and null differs from false, so every reader must
		/// handle it.
		/// </summary>
		private System.Nullable<bool> _IsPrioritaPrezziNettoIva;
		
		/// <summary>
		/// Each amount column is nullable on its own, so a line may have a total but no taxable
		/// amount or VAT; nothing here keeps the amounts consistent with one another.
		/// </summary>
		private System.Nullable<double> _Totale;
		
		private System.Nullable<double> _Imponibile;
		
		private System.Nullable<double> _TotaleNettoSconto;
		
		private System.Nullable<double> _Iva;
		
		/// <summary>
		/// Field and property use lower-case idConto, which is also the column name; queries must
		/// use this spelling, unlike IdConto on the customer class.
		/// </summary>
		private System.Nullable<int> _idConto;

		public tabDettaglioFatture()
		{
		}
		
		/// <summary>
		/// Generated key: a new line holds 0 here until SubmitChanges inserts it and AutoSync
		/// writes back the database value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDettaglio", DbType="Int NOT NULL IDENTITY", AutoSync=AutoSync.OnInsert, IsPrimaryKey=true, IsDbGenerated=true)]
		public int IdDettaglio
		{
			get
			{
				return this._IdDettaglio;
			}
			set
			{
				if ((this._IdDettaglio != value))
				{
					this.SendPropertyChanging();
					this._IdDettaglio = value;
					this.SendPropertyChanged("IdDettaglio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTestata", DbType="Int")]
		public System.Nullable<int> IdTestata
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
		/// A text VAT code matched against rates by value, so spelling and case must agree exactly
		/// in an in-memory comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodiceIva", DbType="NVarChar(100)")]
		public string CodiceIva
		{
			get
			{
				return this._CodiceIva;
			}
			set
			{
				if ((this._CodiceIva != value))
				{
					this.SendPropertyChanging();
					this._CodiceIva = value;
					this.SendPropertyChanged("CodiceIva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsPrioritaPrezziNettoIva", DbType="Bit")]
		public System.Nullable<bool> IsPrioritaPrezziNettoIva
		{
			get
			{
				return this._IsPrioritaPrezziNettoIva;
			}
			set
			{
				if ((this._IsPrioritaPrezziNettoIva != value))
				{
					this.SendPropertyChanging();
					this._IsPrioritaPrezziNettoIva = value;
					this.SendPropertyChanged("IsPrioritaPrezziNettoIva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Totale", DbType="Float")]
		public System.Nullable<double> Totale
		{
			get
			{
				return this._Totale;
			}
			set
			{
				if ((this._Totale != value))
				{
					this.SendPropertyChanging();
					this._Totale = value;
					this.SendPropertyChanged("Totale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Imponibile", DbType="Float")]
		public System.Nullable<double> Imponibile
		{
			get
			{
				return this._Imponibile;
			}
			set
			{
				if ((this._Imponibile != value))
				{
					this.SendPropertyChanging();
					this._Imponibile = value;
					this.SendPropertyChanged("Imponibile");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotaleNettoSconto", DbType="Float")]
		public System.Nullable<double> TotaleNettoSconto
		{
			get
			{
				return this._TotaleNettoSconto;
			}
			set
			{
				if ((this._TotaleNettoSconto != value))
				{
					this.SendPropertyChanging();
					this._TotaleNettoSconto = value;
					this.SendPropertyChanged("TotaleNettoSconto");
				}
			}
		}
		
		/// <summary>
		/// The VAT amount stored per line; nothing here recomputes the total or the VAT from each
		/// other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Iva", DbType="Float")]
		public System.Nullable<double> Iva
		{
			get
			{
				return this._Iva;
			}
			set
			{
				if ((this._Iva != value))
				{
					this.SendPropertyChanging();
					this._Iva = value;
					this.SendPropertyChanged("Iva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idConto", DbType="Int")]
		public System.Nullable<int> idConto
		{
			get
			{
				return this._idConto;
			}
			set
			{
				if ((this._idConto != value))
				{
					this.SendPropertyChanging();
					this._idConto = value;
					this.SendPropertyChanged("idConto");
				}
			}
		}
		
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
			// Skipped when nobody listens, so a detached line pays only for the comparison in each
			// setter.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
