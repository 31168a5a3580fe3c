-- The program's database (SQLite, standing in for SQL Server): sqlite3 efactura.db < db/schema.sql
-- The program attaches this file under the schema name EGEmpresaMon, so the tables that its SQL
-- names as EGEmpresaMon.Table are the same as the unqualified ones.
-- Dates are stored as 'yyyy-MM-dd', date-times as 'yyyy-MM-dd HH:mm:ss'.

-- Settings, read by prcgetparm (a missing row reads as '').
CREATE TABLE Parametros (
   ParametroId    VARCHAR(40)  NOT NULL PRIMARY KEY,
   ParametroValor VARCHAR(400) NOT NULL
);
-- 'S': the company filter applies even to company 0.
INSERT INTO Parametros VALUES ('EJEC_PROC_INDEPENDIENTES', 'N');
-- 'S': daily summaries are sent without the installations' sync check.
INSERT INTO Parametros VALUES ('GENERARREPORTESINADV', 'N');
-- File that prcdebugfile appends to; empty: none.
INSERT INTO Parametros VALUES ('DEBUGFILE', '');
-- The tax authority's web services: reception of daily reports, and queries. These point at the
-- stand-in (stubs/dgi) on this machine.
INSERT INTO Parametros VALUES ('DGI_WS_RECEPCION_URL', 'http://127.0.0.1:8085/recepcion');
INSERT INTO Parametros VALUES ('DGI_WS_CONSULTAS_URL', 'http://127.0.0.1:8085/consultas');

CREATE TABLE Empresa (
   EmpresaId  BIGINT NOT NULL PRIMARY KEY,
   EmpresaRUC BIGINT NOT NULL DEFAULT 0
);

-- Daily summaries generated for a company, date and sequence.
CREATE TABLE ResumenPendiente (
   EmpresaId                 BIGINT   NOT NULL,
   ResumenPendienteFecha     DATE     NOT NULL,
   ResumenPendienteSecuencia SMALLINT NOT NULL,
   PRIMARY KEY (EmpresaId, ResumenPendienteFecha, ResumenPendienteSecuencia)
);

-- Each daily summary report to send to the tax authority (XML), with its state there: PE pending,
-- FC query failed, AR accepted, BR rejected, DR accepted and checked, FR accepted with errors.
CREATE TABLE ResumenPendienteHistorico (
   EmpresaId                      BIGINT   NOT NULL,
   ResumenPendienteFecha          DATE     NOT NULL,
   ResumenHisoricoSecuencia       SMALLINT NOT NULL,
   ResumenHistoricoXML            TEXT     NOT NULL DEFAULT '',
   ResumenHistoricoEstado         CHAR(2),
   ResumenHistoricoEnviadoDgi     SMALLINT NOT NULL DEFAULT 0,
   ResumenHistoricoWSError        VARCHAR(2000) NOT NULL DEFAULT '',
   ResumenHistoricoWSRespuesta    TEXT     NOT NULL DEFAULT '',
   ResumenHistoricoWSRespuestaCon TEXT     NOT NULL DEFAULT '',
   PRIMARY KEY (EmpresaId, ResumenPendienteFecha, ResumenHisoricoSecuencia)
);

-- The reasons given for a rejected report, each once.
CREATE TABLE ResumenPendienteHistoricoMotiv (
   EmpresaId                BIGINT       NOT NULL,
   ResumenPendienteFecha    DATE         NOT NULL,
   ResumenHisoricoSecuencia SMALLINT     NOT NULL,
   ResumenMotivo            VARCHAR(500) NOT NULL,
   PRIMARY KEY (EmpresaId, ResumenPendienteFecha, ResumenHisoricoSecuencia, ResumenMotivo)
);

-- Header (caratula) of a daily summary report.
CREATE TABLE RepRESUMENCAB (
   EmpresaId               BIGINT   NOT NULL,
   RepRUCEmisor            BIGINT   NOT NULL,
   RepFechaResumen         DATE     NOT NULL,
   RepSecEnvio             SMALLINT NOT NULL,
   RepIdEmisor             BIGINT   NOT NULL DEFAULT 0,
   RepCantidadComprobantes BIGINT   NOT NULL DEFAULT 0,
   RepFechaFirma           DATETIME,
   PRIMARY KEY (EmpresaId, RepRUCEmisor, RepFechaResumen, RepSecEnvio)
);

-- One line per receipt type of a daily summary report.
CREATE TABLE RepRESUMENDET (
   EmpresaId            BIGINT        NOT NULL,
   RepRUCEmisor         BIGINT        NOT NULL,
   RepFechaResumen      DATE          NOT NULL,
   RepSecEnvio          SMALLINT      NOT NULL,
   RepTpoCmp            SMALLINT      NOT NULL,
   RepCantDocsUtil      BIGINT        NOT NULL DEFAULT 0,
   RepFecha             DATE,
   RepCodSuc            SMALLINT      NOT NULL DEFAULT 0,
   RepTotMntNoGrv       NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepTotMntExpyAsim    NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepTotMntImpPerc     NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepTotMntIVAenSusp   NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepTotMntIVATasaMin  NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepTotMntIVATasaBas  NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepTotMntIVAOtra     NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepMntIVATasaMin     NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepMntIVATasaBas     NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepMntIVAOtra        NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepIVATasaMin        NUMERIC(6,3)  NOT NULL DEFAULT 0,
   RepIVATasaBas        NUMERIC(6,3)  NOT NULL DEFAULT 0,
   RepTotMntTotal       NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepTotMntRetenido    NUMERIC(17,2) NOT NULL DEFAULT 0,
   RepIndPagCta3ros     SMALLINT      NOT NULL DEFAULT 0,
   PRIMARY KEY (EmpresaId, RepRUCEmisor, RepFechaResumen, RepSecEnvio, RepTpoCmp)
);

-- Invoice header (CFE): issued ones and those received from other issuers (external).
CREATE TABLE FECab (
   EmpresaId                    BIGINT        NOT NULL,
   FEFechaAlta                  DATETIME      NOT NULL,
   FECabId                      BIGINT        NOT NULL,
   FEIDDocTipoCFE               SMALLINT,
   FEIDDocSerie                 VARCHAR(3),
   FEIDDocNro                   INTEGER,
   FEIDDocFchEmis               DATE,
   FEEMIRUCEmisor               BIGINT,
   FEEMIRznSoc                  VARCHAR(200),
   FETOTTpoMoneda               VARCHAR(3),
   FETOTTpoCambio               NUMERIC(10,3),
   FETOTMntNoGrv                NUMERIC(17,2),
   FETOTMntExpoyAsim            NUMERIC(17,2),
   FETOTMntImpuestoPerc         NUMERIC(17,2),
   FETOTMntIVaenSusp            NUMERIC(17,2),
   FETOTMntNetoIvaTasaMin       NUMERIC(17,2),
   FETOTMntNetoIVATasaBasica    NUMERIC(17,2),
   FETOTMntNetoIVAOtra          NUMERIC(17,2),
   FETOTMntIVATasaMin           NUMERIC(17,2),
   FETOTMntIVATasaBasica        NUMERIC(17,2),
   FETOTMntIVAOtra              NUMERIC(17,2),
   FETOTMntTotal                NUMERIC(17,2),
   FETOTMntTotRetenido          NUMERIC(17,2),
   FETOTMntTotCredFisc          NUMERIC(17,2),
   FETOTMontoNF                 NUMERIC(17,2),
   FETOTMntPagar                NUMERIC(17,2),
   FEEstadoEntreEmpresas        VARCHAR(30),
   FEFacturaEsExterna           SMALLINT,
   -- 1 once the installations have synchronized the invoice.
   FEFacturaSincornizadaInstalaci SMALLINT,
   -- The rest of the invoice, as the business component (facturaelectronica_bc) loads it.
   FECorreoReceptorPDF           VARCHAR(100),
   FECorreoReceptorPDFEnviado    SMALLINT,
   FECorreoReceptorMailMensajeID VARCHAR(100),
   FEFacturaIdUnico              VARCHAR(100),
   FEFacturaSincronizada         SMALLINT,
   FEFinInterfase                SMALLINT,
   FEIDUnico                     VARCHAR(100),
   FERespuestaConfirmada         SMALLINT,
   FECompSolucionado             SMALLINT,
   FEIDDocOriginalTipoCFE        SMALLINT,
   FEIDDocOriginalSerie          VARCHAR(100),
   FEIDDocOriginalNro            INTEGER,
   FECARUCEmisor                 BIGINT,
   FECATipoDocMdte               SMALLINT,
   FECAPais                      VARCHAR(100),
   FECADocMdte                   VARCHAR(100),
   FECANombreMdte                VARCHAR(100),
   FECAEncriptada                VARCHAR(100),
   FECertificadoThumbPrint       VARCHAR(100),
   FEFacturaEnUso                SMALLINT,
   FEFacturaEstacionTrabajo      VARCHAR(100),
   FEFacturaUsuarioGenera        VARCHAR(100),
   FEREPTpoCambio                NUMERIC(10,3),
   FEQRImageName                 VARCHAR(100),
   FEPDFType                     VARCHAR(100),
   FEQRImageType                 VARCHAR(100),
   FEPDFName                     VARCHAR(100),
   SobreId                       BIGINT,
   SobreEEId                     BIGINT,
   FEIDDocNroInterno             INTEGER,
   FEIDDocFchValor               DATE,
   FEIDDocTipoTraslado           SMALLINT,
   FEIDDOCIndPropiedadType       SMALLINT,
   FEIDDOCTipoDocProp            SMALLINT,
   FEIDDOCCodPaisProp            VARCHAR(100),
   FEIDDOCDocProp                VARCHAR(100),
   FEIDDOCDocPropExt             VARCHAR(100),
   FEIDDOCRznSocType             VARCHAR(100),
   FEIDDocPeriodoDesde           DATE,
   FEIDDocPeriodoHasta           DATE,
   FEIDDocMntBruto               SMALLINT,
   FEIDDocFmaPago                SMALLINT,
   FEIDDocFchVenc                DATE,
   FEIDDocClauVenta              VARCHAR(100),
   FEIDDocModVenta               SMALLINT,
   FEIDDocViaTransp              SMALLINT,
   FEIDDocInfoAdicionalDoc       VARCHAR(100),
   FEIDDOCIndIVAalDiaType        SMALLINT,
   FEIDDOCSecProf                SMALLINT,
   FEIDDOCIndPagCta3ros          SMALLINT,
   FEIDDOCIndCobPropia           SMALLINT,
   FEIDDOCIndCompraMEReventa     SMALLINT,
   FEEMINomComercial             VARCHAR(100),
   FEEMIGiroEmis                 VARCHAR(100),
   FEEMICorreoEmisor             VARCHAR(100),
   FEEMIEmiSucursal              VARCHAR(100),
   FEEMICdgDGISucur              SMALLINT,
   FEEMIDomFiscal                VARCHAR(100),
   FEEMICiudad                   VARCHAR(100),
   FEEMIDepartamento             VARCHAR(100),
   FEEMIInfoAdicionalEmisor      VARCHAR(100),
   FERECTipoDocRecep             SMALLINT,
   FERECCodPaisRecep             VARCHAR(100),
   FERECDocRecep                 VARCHAR(100),
   FERECRznSocRecep              VARCHAR(100),
   FERECDirRecep                 VARCHAR(100),
   FERECCiudadRecep              VARCHAR(100),
   FERECDeptoRecep               VARCHAR(100),
   FERECPaisRecep                VARCHAR(100),
   FERECCP                       INTEGER,
   FERECInfoAdicional            VARCHAR(100),
   FERECLugarDestEnt             VARCHAR(100),
   FERECCompraId                 VARCHAR(100),
   FETOTIVATasaMin               NUMERIC(6,3),
   FETOTIVATasaBasica            NUMERIC(6,3),
   FETOTCantLinDet               SMALLINT,
   FECabTmstFirma                DATETIME,
   FECabEstadoFactura            VARCHAR(100),
   FECabAptaResumen              SMALLINT,
   FECabFechaResumen             DATE,
   FECabSuperaTope               SMALLINT,
   FECAENA                       BIGINT,
   FECAEDnro                     BIGINT,
   FECAEHnro                     BIGINT,
   FECAEFA                       DATE,
   FECAEFVD                      DATE,
   FECAEEspecial                 SMALLINT,
   FECAECausalCAEEsp             SMALLINT,
   FECFRucEmisor                 BIGINT,
   FECFTipoDocMdte               SMALLINT,
   FECFPais                      VARCHAR(100),
   FECFDocMdte                   VARCHAR(100),
   FECFNombreMdte                VARCHAR(100),
   FEError                       VARCHAR(100),
   FEXMLFirmadoSinSobre          TEXT,
   FEXMLFirmadoSinSobreAdenda    TEXT,
   FENroOrdId                    BIGINT,
   FENroOrdIdEE                  BIGINT,
   FEAdenda                      TEXT,
   FECorreoReceptor              VARCHAR(100),
   FEHash                        VARCHAR(100),
   FEQRLink                      VARCHAR(100),
   FEQRImage                     TEXT,
   FEPDF                         TEXT,
   PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId)
);

CREATE TABLE TipoCFE (
   TipoCFE       SMALLINT    NOT NULL PRIMARY KEY,
   TipoCFENombre VARCHAR(20) NOT NULL
);
