#pragma warning disable 1591

namespace ExportGIS
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tabTipoPagamenti")]
	public class tabTipoPagamenti : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdPagamento;
		
		private string _CodicePagamento;
		
		private System.Nullable<int> _idTipologiaPagamento;
		
		private string _DescrizionePagamento;
		
		private System.Nullable<bool> _SaldaScadenza;
		
		private string _UtenteUltimoAccesso;
		
		private System.Nullable<int> _ggSpostamento;
		
		private System.Nullable<int> _GiornoPagamento;
		
		private System.Nullable<double> _SpeseIncasso;
		
		private System.Nullable<double> _SpeseBollo;
		
		private string _MesiEsclusi;
		
		private string _ModPag_fm;
		
		private System.Nullable<int> _ModPag_dsc1;
		
		private System.Nullable<double> _ModPag_psc1;
		
		private System.Nullable<int> _ModPag_dsc2;
		
		private System.Nullable<double> _ModPag_psc2;
		
		private System.Nullable<int> _ModPag_dsc3;
		
		private System.Nullable<double> _ModPag_psc3;
		
		private System.Nullable<int> _ModPag_dsc4;
		
		private System.Nullable<double> _ModPag_psc4;
		
		private System.Nullable<int> _ModPag_dsc5;
		
		private System.Nullable<double> _ModPag_psc5;
		
		private System.Nullable<int> _ModPag_dsc6;
		
		private System.Nullable<double> _ModPag_psc6;
		
		private string _ModPag_Tipo;
		
		private System.Nullable<double> _ModPag_iva1;
		
		private System.Nullable<double> _ModPag_iva2;
		
		private System.Nullable<double> _ModPag_iva3;
		
		private System.Nullable<double> _ModPag_iva4;
		
		private System.Nullable<double> _ModPag_iva5;
		
		private System.Nullable<double> _ModPag_iva6;
		
		private System.Nullable<System.DateTime> _dataAgg;
		
		private string _CodiceContabilita;
		
		private System.Nullable<int> _idTipologiaPagamento1;
		
		private System.Nullable<int> _idTipologiaPagamento2;
		
		private System.Nullable<int> _idTipologiaPagamento3;
		
		private System.Nullable<int> _idTipologiaPagamento4;
		
		private System.Nullable<int> _idTipologiaPagamento5;
		
		private System.Nullable<int> _idTipologiaPagamento6;
		
		private System.Nullable<int> _idTipoPagamentoBackoffice;

		public tabTipoPagamenti()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPagamento", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPagamento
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodicePagamento", DbType="NVarChar(100)")]
		public string CodicePagamento
		{
			get
			{
				return this._CodicePagamento;
			}
			set
			{
				if ((this._CodicePagamento != value))
				{
					this.SendPropertyChanging();
					this._CodicePagamento = value;
					this.SendPropertyChanged("CodicePagamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTipologiaPagamento", DbType="Int")]
		public System.Nullable<int> idTipologiaPagamento
		{
			get
			{
				return this._idTipologiaPagamento;
			}
			set
			{
				if ((this._idTipologiaPagamento != value))
				{
					this.SendPropertyChanging();
					this._idTipologiaPagamento = value;
					this.SendPropertyChanged("idTipologiaPagamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescrizionePagamento", DbType="NVarChar(160)")]
		public string DescrizionePagamento
		{
			get
			{
				return this._DescrizionePagamento;
			}
			set
			{
				if ((this._DescrizionePagamento != value))
				{
					this.SendPropertyChanging();
					this._DescrizionePagamento = value;
					this.SendPropertyChanged("DescrizionePagamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaldaScadenza", DbType="Bit")]
		public System.Nullable<bool> SaldaScadenza
		{
			get
			{
				return this._SaldaScadenza;
			}
			set
			{
				if ((this._SaldaScadenza != value))
				{
					this.SendPropertyChanging();
					this._SaldaScadenza = value;
					this.SendPropertyChanged("SaldaScadenza");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ggSpostamento", DbType="Int")]
		public System.Nullable<int> ggSpostamento
		{
			get
			{
				return this._ggSpostamento;
			}
			set
			{
				if ((this._ggSpostamento != value))
				{
					this.SendPropertyChanging();
					this._ggSpostamento = value;
					this.SendPropertyChanged("ggSpostamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GiornoPagamento", DbType="Int")]
		public System.Nullable<int> GiornoPagamento
		{
			get
			{
				return this._GiornoPagamento;
			}
			set
			{
				if ((this._GiornoPagamento != value))
				{
					this.SendPropertyChanging();
					this._GiornoPagamento = value;
					this.SendPropertyChanged("GiornoPagamento");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MesiEsclusi", DbType="NVarChar(100)")]
		public string MesiEsclusi
		{
			get
			{
				return this._MesiEsclusi;
			}
			set
			{
				if ((this._MesiEsclusi != value))
				{
					this.SendPropertyChanging();
					this._MesiEsclusi = value;
					this.SendPropertyChanged("MesiEsclusi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_fm", DbType="NVarChar(2)")]
		public string ModPag_fm
		{
			get
			{
				return this._ModPag_fm;
			}
			set
			{
				if ((this._ModPag_fm != value))
				{
					this.SendPropertyChanging();
					this._ModPag_fm = value;
					this.SendPropertyChanged("ModPag_fm");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_dsc1", DbType="Int")]
		public System.Nullable<int> ModPag_dsc1
		{
			get
			{
				return this._ModPag_dsc1;
			}
			set
			{
				if ((this._ModPag_dsc1 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_dsc1 = value;
					this.SendPropertyChanged("ModPag_dsc1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_psc1", DbType="Float")]
		public System.Nullable<double> ModPag_psc1
		{
			get
			{
				return this._ModPag_psc1;
			}
			set
			{
				if ((this._ModPag_psc1 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_psc1 = value;
					this.SendPropertyChanged("ModPag_psc1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_dsc2", DbType="Int")]
		public System.Nullable<int> ModPag_dsc2
		{
			get
			{
				return this._ModPag_dsc2;
			}
			set
			{
				if ((this._ModPag_dsc2 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_dsc2 = value;
					this.SendPropertyChanged("ModPag_dsc2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_psc2", DbType="Float")]
		public System.Nullable<double> ModPag_psc2
		{
			get
			{
				return this._ModPag_psc2;
			}
			set
			{
				if ((this._ModPag_psc2 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_psc2 = value;
					this.SendPropertyChanged("ModPag_psc2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_dsc3", DbType="Int")]
		public System.Nullable<int> ModPag_dsc3
		{
			get
			{
				return this._ModPag_dsc3;
			}
			set
			{
				if ((this._ModPag_dsc3 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_dsc3 = value;
					this.SendPropertyChanged("ModPag_dsc3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_psc3", DbType="Float")]
		public System.Nullable<double> ModPag_psc3
		{
			get
			{
				return this._ModPag_psc3;
			}
			set
			{
				if ((this._ModPag_psc3 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_psc3 = value;
					this.SendPropertyChanged("ModPag_psc3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_dsc4", DbType="Int")]
		public System.Nullable<int> ModPag_dsc4
		{
			get
			{
				return this._ModPag_dsc4;
			}
			set
			{
				if ((this._ModPag_dsc4 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_dsc4 = value;
					this.SendPropertyChanged("ModPag_dsc4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_psc4", DbType="Float")]
		public System.Nullable<double> ModPag_psc4
		{
			get
			{
				return this._ModPag_psc4;
			}
			set
			{
				if ((this._ModPag_psc4 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_psc4 = value;
					this.SendPropertyChanged("ModPag_psc4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_dsc5", DbType="Int")]
		public System.Nullable<int> ModPag_dsc5
		{
			get
			{
				return this._ModPag_dsc5;
			}
			set
			{
				if ((this._ModPag_dsc5 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_dsc5 = value;
					this.SendPropertyChanged("ModPag_dsc5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_psc5", DbType="Float")]
		public System.Nullable<double> ModPag_psc5
		{
			get
			{
				return this._ModPag_psc5;
			}
			set
			{
				if ((this._ModPag_psc5 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_psc5 = value;
					this.SendPropertyChanged("ModPag_psc5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_dsc6", DbType="Int")]
		public System.Nullable<int> ModPag_dsc6
		{
			get
			{
				return this._ModPag_dsc6;
			}
			set
			{
				if ((this._ModPag_dsc6 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_dsc6 = value;
					this.SendPropertyChanged("ModPag_dsc6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_psc6", DbType="Float")]
		public System.Nullable<double> ModPag_psc6
		{
			get
			{
				return this._ModPag_psc6;
			}
			set
			{
				if ((this._ModPag_psc6 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_psc6 = value;
					this.SendPropertyChanged("ModPag_psc6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_Tipo", DbType="NVarChar(2)")]
		public string ModPag_Tipo
		{
			get
			{
				return this._ModPag_Tipo;
			}
			set
			{
				if ((this._ModPag_Tipo != value))
				{
					this.SendPropertyChanging();
					this._ModPag_Tipo = value;
					this.SendPropertyChanged("ModPag_Tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_iva1", DbType="Float")]
		public System.Nullable<double> ModPag_iva1
		{
			get
			{
				return this._ModPag_iva1;
			}
			set
			{
				if ((this._ModPag_iva1 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_iva1 = value;
					this.SendPropertyChanged("ModPag_iva1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_iva2", DbType="Float")]
		public System.Nullable<double> ModPag_iva2
		{
			get
			{
				return this._ModPag_iva2;
			}
			set
			{
				if ((this._ModPag_iva2 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_iva2 = value;
					this.SendPropertyChanged("ModPag_iva2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_iva3", DbType="Float")]
		public System.Nullable<double> ModPag_iva3
		{
			get
			{
				return this._ModPag_iva3;
			}
			set
			{
				if ((this._ModPag_iva3 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_iva3 = value;
					this.SendPropertyChanged("ModPag_iva3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_iva4", DbType="Float")]
		public System.Nullable<double> ModPag_iva4
		{
			get
			{
				return this._ModPag_iva4;
			}
			set
			{
				if ((this._ModPag_iva4 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_iva4 = value;
					this.SendPropertyChanged("ModPag_iva4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_iva5", DbType="Float")]
		public System.Nullable<double> ModPag_iva5
		{
			get
			{
				return this._ModPag_iva5;
			}
			set
			{
				if ((this._ModPag_iva5 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_iva5 = value;
					this.SendPropertyChanged("ModPag_iva5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModPag_iva6", DbType="Float")]
		public System.Nullable<double> ModPag_iva6
		{
			get
			{
				return this._ModPag_iva6;
			}
			set
			{
				if ((this._ModPag_iva6 != value))
				{
					this.SendPropertyChanging();
					this._ModPag_iva6 = value;
					this.SendPropertyChanged("ModPag_iva6");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTipologiaPagamento1", DbType="Int")]
		public System.Nullable<int> idTipologiaPagamento1
		{
			get
			{
				return this._idTipologiaPagamento1;
			}
			set
			{
				if ((this._idTipologiaPagamento1 != value))
				{
					this.SendPropertyChanging();
					this._idTipologiaPagamento1 = value;
					this.SendPropertyChanged("idTipologiaPagamento1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTipologiaPagamento2", DbType="Int")]
		public System.Nullable<int> idTipologiaPagamento2
		{
			get
			{
				return this._idTipologiaPagamento2;
			}
			set
			{
				if ((this._idTipologiaPagamento2 != value))
				{
					this.SendPropertyChanging();
					this._idTipologiaPagamento2 = value;
					this.SendPropertyChanged("idTipologiaPagamento2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTipologiaPagamento3", DbType="Int")]
		public System.Nullable<int> idTipologiaPagamento3
		{
			get
			{
				return this._idTipologiaPagamento3;
			}
			set
			{
				if ((this._idTipologiaPagamento3 != value))
				{
					this.SendPropertyChanging();
					this._idTipologiaPagamento3 = value;
					this.SendPropertyChanged("idTipologiaPagamento3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTipologiaPagamento4", DbType="Int")]
		public System.Nullable<int> idTipologiaPagamento4
		{
			get
			{
				return this._idTipologiaPagamento4;
			}
			set
			{
				if ((this._idTipologiaPagamento4 != value))
				{
					this.SendPropertyChanging();
					this._idTipologiaPagamento4 = value;
					this.SendPropertyChanged("idTipologiaPagamento4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTipologiaPagamento5", DbType="Int")]
		public System.Nullable<int> idTipologiaPagamento5
		{
			get
			{
				return this._idTipologiaPagamento5;
			}
			set
			{
				if ((this._idTipologiaPagamento5 != value))
				{
					this.SendPropertyChanging();
					this._idTipologiaPagamento5 = value;
					this.SendPropertyChanged("idTipologiaPagamento5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTipologiaPagamento6", DbType="Int")]
		public System.Nullable<int> idTipologiaPagamento6
		{
			get
			{
				return this._idTipologiaPagamento6;
			}
			set
			{
				if ((this._idTipologiaPagamento6 != value))
				{
					this.SendPropertyChanging();
					this._idTipologiaPagamento6 = value;
					this.SendPropertyChanged("idTipologiaPagamento6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTipoPagamentoBackoffice", DbType="Int")]
		public System.Nullable<int> idTipoPagamentoBackoffice
		{
			get
			{
				return this._idTipoPagamentoBackoffice;
			}
			set
			{
				if ((this._idTipoPagamentoBackoffice != value))
				{
					this.SendPropertyChanging();
					this._idTipoPagamentoBackoffice = value;
					this.SendPropertyChanged("idTipoPagamentoBackoffice");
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
#pragma warning restore 1591
