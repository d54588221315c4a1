/*
 * Maps each row of the dbo.tabAliquoteIva table to one object for LINQ to SQL, with one property
 * per column. A setter ignores a write of an equal value. Otherwise it raises PropertyChanging,
 * stores the field and then raises PropertyChanged with the property's name, so a tracking
 * DataContext hears of the edit before the old value is lost. When rows are read, LINQ to SQL
 * fills the underscore fields named by each Storage setting directly, so loading raises no events.
 */
namespace ExportGIS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tabAliquoteIva")]
	public class tabAliquoteIva : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent for every PropertyChanging
		/// event. Listeners learn that some property is about to change but not which one, and no
		/// argument is allocated per write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Codice;
		
		private string _Descrizione;
		
		private string _NoteAliquota;
		
		private System.Nullable<System.DateTime> _dataAgg;
		
		private string _UtenteUltimoAccesso;
		
		private System.Nullable<double> _IvaIndeducibile;
		
		private System.Nullable<int> _IdTipoAliquota;
		
		private string _CodiceContabilita;
		
		private System.Nullable<double> _AliquotaIva;

		public tabAliquoteIva()
		{
		}
		/// <summary>
		/// Codice is the primary key and the only column here declared NOT NULL with
		/// CanBeNull=false. The database holds at most 4 characters, so a longer value fails when
		/// changes are submitted, not in this setter. LINQ to SQL does not let the key of an entity
		/// it already tracks change, so set it before the object is attached or inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codice", DbType="NVarChar(4) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Codice
		{
			get
			{
				return this._Codice;
			}
			set
			{
				// String == compares content, so assigning an equal but distinct string, or null
				// over null, raises no events.
				if ((this._Codice != value))
				{
					this.SendPropertyChanging();
					this._Codice = value;
					this.SendPropertyChanged("Codice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descrizione", DbType="NVarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoteAliquota", DbType="NVarChar(100)")]
		public string NoteAliquota
		{
			get
			{
				return this._NoteAliquota;
			}
			set
			{
				if ((this._NoteAliquota != value))
				{
					this.SendPropertyChanging();
					this._NoteAliquota = value;
					this.SendPropertyChanged("NoteAliquota");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dataAgg", DbType="DateTime")]
		public System.Nullable<System.DateTime> dataAgg
		{
			get
			{
				return this._dataAgg;
			}
			set
			{
				if ((this._dataAgg != value))
				{
					this.SendPropertyChanging();
					this._dataAgg = value;
					this.SendPropertyChanged("dataAgg");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IvaIndeducibile", DbType="Float")]
		public System.Nullable<double> IvaIndeducibile
		{
			get
			{
				return this._IvaIndeducibile;
			}
			set
			{
				// This is a lifted comparison on a nullable double: null to null counts as equal
				// and null to any number as different. NaN always differs from itself, so writing
				// NaN raises both events every time.
				if ((this._IvaIndeducibile != value))
				{
					this.SendPropertyChanging();
					this._IvaIndeducibile = value;
					this.SendPropertyChanged("IvaIndeducibile");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTipoAliquota", DbType="Int")]
		public System.Nullable<int> IdTipoAliquota
		{
			get
			{
				return this._IdTipoAliquota;
			}
			set
			{
				if ((this._IdTipoAliquota != value))
				{
					this.SendPropertyChanging();
					this._IdTipoAliquota = value;
					this.SendPropertyChanged("IdTipoAliquota");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodiceContabilita", DbType="NVarChar(100)")]
		public string CodiceContabilita
		{
			get
			{
				return this._CodiceContabilita;
			}
			set
			{
				if ((this._CodiceContabilita != value))
				{
					this.SendPropertyChanging();
					this._CodiceContabilita = value;
					this.SendPropertyChanged("CodiceContabilita");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AliquotaIva", DbType="Float")]
		public System.Nullable<double> AliquotaIva
		{
			get
			{
				return this._AliquotaIva;
			}
			set
			{
				if ((this._AliquotaIva != value))
				{
					this.SendPropertyChanging();
					this._AliquotaIva = value;
					this.SendPropertyChanged("AliquotaIva");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Must run before the field is overwritten, because a listener may read the current values
		/// at that moment to keep the original state.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument carries the name each setter passes as a literal, so renaming a property
		/// without its literal sends the old name.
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
