/*
 * Maps dbo.tabBollettari rows to objects for LINQ to SQL, one property per column, with the same
 * pattern as the other table classes. A setter that receives a different value raises
 * PropertyChanging, stores the value and raises PropertyChanged with its name. Rows loaded from
 * the database are written straight into the fields.
 */
namespace ExportGIS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tabBollettari")]
	public class tabBollettari : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Bollettario;
		
		private string _UtenteUltimoAccesso;
		
		private System.Nullable<System.DateTime> _DataAgg;
		
		private string _CodiceContabilita;

		public tabBollettari()
		{
		}
		/// <summary>
		/// ID is the primary key but is not marked as generated by the database, so the caller must
		/// give each new row its own value before insert. An unset ID stays 0, and two new rows
		/// both left at 0 share the same key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Bollettario holds at most 10 characters in the database, and longer text fails only when
		/// changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bollettario", DbType="NVarChar(10)")]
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
		
		/// <summary>
		/// Here CodiceContabilita is limited to 50 characters, while tabAliquoteIva allows 100 for
		/// the column of the same name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodiceContabilita", DbType="NVarChar(50)")]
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends the shared empty-name argument, so handlers cannot tell which column is changing.
		/// </summary>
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
