/*
 * Maps dbo.tabDichiarazioneIntenti rows to LINQ to SQL objects, keyed by the integer Id, with
 * nullable int, DateTime and text columns. Setters skip equal values. Otherwise they wrap the
 * field write between PropertyChanging and PropertyChanged, in that order, so that change tracking
 * can see the old state first. Rows read from the database fill the fields directly through the
 * Storage names, without events.
 */
namespace ExportGIS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tabDichiarazioneIntenti")]
	public class tabDichiarazioneIntenti : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared across all instances and all properties, so PropertyChanging never reports which
		/// property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _IdCliente;
		
		private string _Dichiarazione;
		
		private System.Nullable<int> _NumDichiarazione;
		
		private System.Nullable<System.DateTime> _DataDichiarazione;
		
		private System.Nullable<int> _NumRegistrazione;
		
		private System.Nullable<System.DateTime> _DataRegistrazione;
		
		private string _UtenteUltimoAccesso;
		
		private System.Nullable<System.DateTime> _DataAgg;

		public tabDichiarazioneIntenti()
		{
		}
		/// <summary>
		/// Id must be set by the caller before insert, since the database does not generate it; an
		/// unassigned Id is 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCliente", DbType="Int")]
		public System.Nullable<int> IdCliente
		{
			get
			{
				return this._IdCliente;
			}
			set
			{
				// Nullable int comparison: assigning null when already null, or the same number
				// again, raises no events. Changing null to 5 or 5 to null does.
				if ((this._IdCliente != value))
				{
					this.SendPropertyChanging();
					this._IdCliente = value;
					this.SendPropertyChanged("IdCliente");
				}
			}
		}
		
		/// <summary>
		/// Dichiarazione can hold up to 3000 characters, far more than the other text columns; the
		/// database enforces the limit at submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Dichiarazione", DbType="NVarChar(3000)")]
		public string Dichiarazione
		{
			get
			{
				return this._Dichiarazione;
			}
			set
			{
				if ((this._Dichiarazione != value))
				{
					this.SendPropertyChanging();
					this._Dichiarazione = value;
					this.SendPropertyChanged("Dichiarazione");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumDichiarazione", DbType="Int")]
		public System.Nullable<int> NumDichiarazione
		{
			get
			{
				return this._NumDichiarazione;
			}
			set
			{
				if ((this._NumDichiarazione != value))
				{
					this.SendPropertyChanging();
					this._NumDichiarazione = value;
					this.SendPropertyChanged("NumDichiarazione");
				}
			}
		}
		
		/// <summary>
		/// The SQL Server DateTime type starts at year 1753 and rounds to about 3 milliseconds, so
		/// a value read back may differ slightly from the one written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDichiarazione", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataDichiarazione
		{
			get
			{
				return this._DataDichiarazione;
			}
			set
			{
				// DateTime equality compares ticks only, so a value with the same ticks but a
				// different Kind counts as equal and raises no events.
				if ((this._DataDichiarazione != value))
				{
					this.SendPropertyChanging();
					this._DataDichiarazione = value;
					this.SendPropertyChanged("DataDichiarazione");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumRegistrazione", DbType="Int")]
		public System.Nullable<int> NumRegistrazione
		{
			get
			{
				return this._NumRegistrazione;
			}
			set
			{
				if ((this._NumRegistrazione != value))
				{
					this.SendPropertyChanging();
					this._NumRegistrazione = value;
					this.SendPropertyChanged("NumRegistrazione");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataRegistrazione", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataRegistrazione
		{
			get
			{
				return this._DataRegistrazione;
			}
			set
			{
				if ((this._DataRegistrazione != value))
				{
					this.SendPropertyChanging();
					this._DataRegistrazione = value;
					this.SendPropertyChanged("DataRegistrazione");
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a new argument for each notification with the name passed by the setter.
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
