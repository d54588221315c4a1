/*
 * Maps one row of a reasons table to an object that LINQ to SQL can load, track and save. A setter
 * does nothing when the value is unchanged. Otherwise it raises PropertyChanging, stores the value
 * and raises PropertyChanged, which is how a DataContext learns that a loaded row must be updated
 * on SubmitChanges.
 */
namespace ExportGIS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;
	/// <summary>
	/// Maps dbo.tabCausali: document reasons; Fatture and FlagVendita mark sale invoices, StatFatturato the sign of the turnover.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tabCausali")]
	public class tabCausali : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object with an empty property name serves every PropertyChanging
		/// raise, so no allocation happens per set.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdCausale;
		
		private string _Causale;
		
		private string _CausaleEsterna;
		
		private bool _Fatture;
		
		private bool _FlagVendita;
		
		private System.Nullable<int> _StatFatturato;

		public tabCausali()
		{
		}
		
		/// <summary>
		/// Identity key filled by the database: IsDbGenerated leaves it out of the INSERT and
		/// AutoSync.OnInsert reads the new value back after SubmitChanges, so a value set before
		/// inserting is lost.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCausale", DbType="Int NOT NULL IDENTITY", AutoSync=AutoSync.OnInsert, IsPrimaryKey=true, IsDbGenerated=true)]
		public int IdCausale
		{
			get
			{
				return this._IdCausale;
			}
			set
			{
				if ((this._IdCausale != value))
				{
					// Raised before the field changes, so a tracking context can still copy the
					// original value it compares against in the UPDATE.
					this.SendPropertyChanging();
					this._IdCausale = value;
					this.SendPropertyChanged("IdCausale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Causale", DbType="NVarChar(100)")]
		public string Causale
		{
			get
			{
				return this._Causale;
			}
			set
			{
				if ((this._Causale != value))
				{
					this.SendPropertyChanging();
					this._Causale = value;
					this.SendPropertyChanged("Causale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CausaleEsterna", DbType="NVarChar(100)")]
		public string CausaleEsterna
		{
			get
			{
				return this._CausaleEsterna;
			}
			set
			{
				if ((this._CausaleEsterna != value))
				{
					this.SendPropertyChanging();
					this._CausaleEsterna = value;
					this.SendPropertyChanged("CausaleEsterna");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a new object carries false until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fatture", DbType="Bit NOT NULL")]
		public bool Fatture
		{
			get
			{
				return this._Fatture;
			}
			set
			{
				if ((this._Fatture != value))
				{
					this.SendPropertyChanging();
					this._Fatture = value;
					this.SendPropertyChanged("Fatture");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FlagVendita", DbType="Bit NOT NULL")]
		public bool FlagVendita
		{
			get
			{
				return this._FlagVendita;
			}
			set
			{
				if ((this._FlagVendita != value))
				{
					this.SendPropertyChanging();
					this._FlagVendita = value;
					this.SendPropertyChanged("FlagVendita");
				}
			}
		}
		
		/// <summary>
		/// Nullable because the column allows NULL; going from null to a number, or back, counts as
		/// a change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StatFatturato", DbType="Int")]
		public System.Nullable<int> StatFatturato
		{
			get
			{
				return this._StatFatturato;
			}
			set
			{
				if ((this._StatFatturato != value))
				{
					this.SendPropertyChanging();
					this._StatFatturato = value;
					this.SendPropertyChanged("StatFatturato");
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
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
