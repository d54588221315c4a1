-- SQLite schema of the replacement of SQL Server: the tables VelroVelModelContext maps.
-- Generated from the entity classes; EF6's SQLite provider can't create tables.
-- The keys the database generates are AUTOINCREMENT: like an identity, a removed id is never given again.

CREATE TABLE [tabImpostazioni] (
    [idImpostazione] INTEGER PRIMARY KEY,
    [descrizione] TEXT,
    [Valore] TEXT,
    [UtenteUltimoAccesso] TEXT
);

CREATE TABLE [tabBollettari] (
    [ID] INTEGER PRIMARY KEY,
    [Bollettario] TEXT,
    [UtenteUltimoAccesso] TEXT,
    [DataAgg] DATETIME,
    [CodiceContabilita] TEXT
);

CREATE TABLE [tabAliquoteIva] (
    [Codice] TEXT PRIMARY KEY,
    [Descrizione] TEXT,
    [NoteAliquota] TEXT,
    [dataAgg] DATETIME,
    [UtenteUltimoAccesso] TEXT,
    [IvaIndeducibile] FLOAT,
    [IdTipoAliquota] INT,
    [CodiceContabilita] TEXT,
    [AliquotaIva] FLOAT
);

CREATE TABLE [tabTipoPagamenti] (
    [IdPagamento] INTEGER PRIMARY KEY,
    [CodicePagamento] TEXT,
    [idTipologiaPagamento] INT,
    [DescrizionePagamento] TEXT,
    [SaldaScadenza] BIT,
    [UtenteUltimoAccesso] TEXT,
    [ggSpostamento] INT,
    [GiornoPagamento] INT,
    [SpeseIncasso] FLOAT,
    [SpeseBollo] FLOAT,
    [MesiEsclusi] TEXT,
    [ModPag_fm] TEXT,
    [ModPag_dsc1] INT,
    [ModPag_psc1] FLOAT,
    [ModPag_dsc2] INT,
    [ModPag_psc2] FLOAT,
    [ModPag_dsc3] INT,
    [ModPag_psc3] FLOAT,
    [ModPag_dsc4] INT,
    [ModPag_psc4] FLOAT,
    [ModPag_dsc5] INT,
    [ModPag_psc5] FLOAT,
    [ModPag_dsc6] INT,
    [ModPag_psc6] FLOAT,
    [ModPag_Tipo] TEXT,
    [ModPag_iva1] FLOAT,
    [ModPag_iva2] FLOAT,
    [ModPag_iva3] FLOAT,
    [ModPag_iva4] FLOAT,
    [ModPag_iva5] FLOAT,
    [ModPag_iva6] FLOAT,
    [dataAgg] DATETIME,
    [CodiceContabilita] TEXT,
    [idTipologiaPagamento1] INT,
    [idTipologiaPagamento2] INT,
    [idTipologiaPagamento3] INT,
    [idTipologiaPagamento4] INT,
    [idTipologiaPagamento5] INT,
    [idTipologiaPagamento6] INT,
    [idTipoPagamentoBackoffice] INT
);

CREATE TABLE [tabStati] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Codice] FLOAT,
    [Descrizione] TEXT,
    [dataAgg] DATETIME,
    [UtenteUltimoAccesso] TEXT,
    [CodiceISO] TEXT,
    [CodiceContabilita] TEXT
);

CREATE TABLE [tabConti] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Descrizione] TEXT,
    [CodiceContabilita] TEXT
);

CREATE TABLE [tabCausali] (
    [IdCausale] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Causale] TEXT,
    [CausaleEsterna] TEXT,
    [Fatture] BIT,
    [FlagVendita] BIT,
    [StatFatturato] INT
);

CREATE TABLE [tabTestateFatture] (
    [IdTestata] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdCliente] INT,
    [IdCausale] INT,
    [IdPagamento] INT,
    [IdDestinazione] INT,
    [DataDocumento] DATETIME,
    [NumeroDocumento] INT,
    [Bollettario] TEXT,
    [SpeseBollo] FLOAT,
    [SpeseIncasso] FLOAT,
    [SpeseTrasporto] FLOAT,
    [CodiceIvaSpeseBollo] TEXT,
    [CodiceIvaSpeseIncasso] TEXT,
    [CodiceIvaSpeseTrasporto] TEXT,
    [TotIvato] FLOAT,
    [ABI] TEXT,
    [CAB] TEXT
);

CREATE TABLE [tabDettaglioFatture] (
    [IdDettaglio] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdTestata] INT,
    [CodiceIva] TEXT,
    [IsPrioritaPrezziNettoIva] BIT,
    [Totale] FLOAT,
    [Imponibile] FLOAT,
    [TotaleNettoSconto] FLOAT,
    [Iva] FLOAT,
    [idConto] INT
);

CREATE TABLE [tabClienti] (
    [IdCLiente] INTEGER PRIMARY KEY AUTOINCREMENT,
    [RagioneSociale1] TEXT,
    [RagioneSociale2] TEXT,
    [CodiceFiscale] TEXT,
    [PartitaIva] TEXT,
    [Indirizzo] TEXT,
    [CAP] TEXT,
    [Paese] TEXT,
    [Provincia] TEXT,
    [Telefono] TEXT,
    [Telefono2] TEXT,
    [Fax] TEXT,
    [Email] TEXT,
    [SitoInternet] TEXT,
    [CodiceIvaCliente] TEXT,
    [PersonaFisica] BIT,
    [DataNascita] DATETIME,
    [IdConto] INT,
    [IdPagamento] INT,
    [IdStato] INT,
    [Fido] FLOAT
);

CREATE TABLE [tabBarcodePesoStruct] (
    [idRiga] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Descrizione] TEXT,
    [Prefisso] TEXT,
    [LunghezzaBarcode] INT,
    [InizioCodice] INT,
    [LunghezzaCodice] INT,
    [InizioValore] INT,
    [LunghezzaValore] INT,
    [Decimali] INT,
    [idTipo] INT
);

CREATE TABLE [tabDettaglio] (
    [idDettaglio] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdTestata] INT,
    [IdArticolo] INT,
    [Barcode] TEXT,
    [Quantita] FLOAT,
    [Prezzo] FLOAT,
    [PrezzoListino] FLOAT,
    [idPromoAttivata] INT,
    [idDettaglioPromo] TEXT
);

CREATE TABLE [tabTipoSollecito] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Descrizione] TEXT,
    [GiorniRitardo] INT
);

CREATE TABLE [tabTestateSolleciti] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdCliente] INT,
    [IdTipoSollecito] INT,
    [Data] DATETIME,
    [Note] TEXT
);

CREATE TABLE [tabDettaglioSolleciti] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IDTestata] INT,
    [IdTestataFattura] INT,
    [Importo] FLOAT,
    [IdPagamento] INT
);

CREATE TABLE [tabOffertePromozioni] (
    [idTestata] INTEGER PRIMARY KEY,
    [Descrizione] TEXT,
    [DataInizio] DATETIME,
    [DataFine] DATETIME,
    [idMagazzino] INT,
    [idStato] INT,
    [DataAgg] DATETIME
);

CREATE TABLE [tabOffertePromozioniDettagli] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [idTestata] INT,
    [idDettaglio] TEXT,
    [TipoPromo] INT,
    [idArticolo] INT,
    [Barcode] TEXT,
    [CodicePaniere] TEXT,
    [Quantita] FLOAT,
    [Sconto] FLOAT,
    [Prezzo] FLOAT
);

CREATE TABLE [tabStatiPromozioni] (
    [idStato] INTEGER PRIMARY KEY,
    [Descrizione] TEXT,
    [Attivo] BIT
);

CREATE TABLE [tabPromoQtaPerMagazzino] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [idDettaglioPromo] TEXT,
    [idMagazzino] INT,
    [Quantita] FLOAT
);

CREATE TABLE [tabMagazzini] (
    [IdMagazzino] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Magazzino] TEXT,
    [Predefinito] BIT
);

CREATE TABLE [tabTestata] (
    [IdTestata] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Data] DATETIME,
    [idMagazzino] INT
);

CREATE TABLE [tabBarcode] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdArticolo] INT,
    [Barcode] TEXT
);

CREATE TABLE [tabArticoli] (
    [IdArticolo] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Codice] TEXT,
    [Descrizione] TEXT
);

CREATE TABLE [tabListiniArticoli] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdListino] INT,
    [IdArticolo] INT,
    [Prezzo] FLOAT
);

CREATE TABLE [tabGiacenze] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdMagazzino] INT,
    [IdArticolo] INT,
    [Giacenza] FLOAT
);

CREATE TABLE [tabNumeratori] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TipoDocumento] TEXT,
    [Anno] INT,
    [IdBollettario] INT,
    [UltimoNumero] INT
);

CREATE TABLE [tabComande] (
    [IdComanda] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdSala] INT,
    [IdTavolo] INT,
    [IdUtente] INT,
    [Chiusa] BIT
);

CREATE TABLE [tabComandeDettagli] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdComanda] INT,
    [IdArticolo] INT,
    [Quantita] FLOAT,
    [Prezzo] FLOAT
);

CREATE TABLE [tabColli] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [idTestata] INT,
    [Descrizione] TEXT,
    [Peso] FLOAT
);

CREATE TABLE [tabStatiArticolo] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Codice] TEXT,
    [Descrizione] TEXT,
    [Vendibile] BIT
);

CREATE TABLE [tabUtenti] (
    [IdUtente] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Nome] TEXT
);

CREATE TABLE [tabPermessiUtenti] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdUtente] INT,
    [IdPermesso] INT
);

CREATE TABLE [tabMovimentiCassetto] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Data] DATETIME,
    [Importo] FLOAT,
    [Causale] TEXT,
    [idUtente] INT,
    [FlagExport] BIT
);

CREATE TABLE [tabDestinazioni] (
    [IdDestinazione] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdCliente] INT,
    [Descrizione] TEXT,
    [Indirizzo] TEXT,
    [CAP] TEXT,
    [Paese] TEXT,
    [Provincia] TEXT
);

CREATE TABLE [tabScadenze] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdTestata] INT,
    [DataScadenza] DATETIME,
    [Importo] FLOAT,
    [Pagata] BIT
);

CREATE TABLE [tabTestateMovimentiMagazzino] (
    [IdTestata] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IdCliente] INT,
    [IdDestinazione] INT,
    [Data] DATETIME,
    [IsDDT] BIT,
    [Fatturato] BIT,
    [Totale] FLOAT
);

INSERT INTO [tabStatiPromozioni] ([idStato], [Descrizione], [Attivo]) VALUES (1, 'Attiva', 1), (2, 'Sospesa', 0);
