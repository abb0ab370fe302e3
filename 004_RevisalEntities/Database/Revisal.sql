-- Template database Revisal.db (copied for every new employer by NhConfiguration.Copy).
-- The tables are the DDL NHibernate's schema export prints for the mapping (ConfigurationHelper);
-- then the lookup rows. Revisal.db is made from this file followed by the two upgrade scripts:
--   cat Database/Revisal.sql SQLScripts/UpgradeDatabase.sql SQLScripts/InsertCOR.sql | sqlite3 Revisal.db
-- Enums are stored as numbers (Cetatenie: Romana=0, UESEE=1, Alta=2; Judet: index in Judet.cs).
-- Small pages keep the nearly empty template small.
PRAGMA page_size = 1024;

create table "ContractMutareDetalii" (
        Id BLOB not null,
       AngajatorSursaCui TEXT,
       AngajatorSursaDenumire TEXT,
       DataImport TEXT,
       TipMutare INTEGER,
       primary key (Id)
    );

create table "Cor" (
        Id BLOB not null,
       Nume TEXT,
       Versiune INTEGER,
       Cod INTEGER,
       ParentId BLOB,
       primary key (Id),
      unique (Versiune, Cod),
       constraint FK_CorParent foreign key (ParentId) references "Cor"
    );

create table "DomeniuActivitate" (
        Id BLOB not null,
       Nume TEXT,
       Cod TEXT,
       Versiune INTEGER,
       ParentId BLOB,
       primary key (Id),
      unique (Cod, Versiune),
       constraint FK_DomeniuActivitateParent foreign key (ParentId) references "DomeniuActivitate"
    );

create table "Localitate" (
        Id BLOB not null,
       CodSiruta INTEGER,
       Nume TEXT,
       Judet INTEGER,
       primary key (Id),
      unique (CodSiruta)
    );

create table "Nationalitate" (
        Id BLOB not null,
       Nume TEXT,
       Abreviere TEXT,
       Cetatenie INTEGER,
       primary key (Id),
      unique (Nume)
    );

create table "TipSpor" (
        Id BLOB not null,
       primary key (Id)
    );

create table TipSporAngajator (
        TipSporId BLOB not null,
       Nume TEXT,
       Descriere TEXT,
       primary key (TipSporId),
       constraint FK_TipSporAngajatorTipSpor foreign key (TipSporId) references "TipSpor"
    );

create table TipSporPredefinit (
        TipSporId BLOB not null,
       Nume TEXT,
       NumeAfisat TEXT,
       Descriere TEXT,
       Versiune INTEGER,
       primary key (TipSporId),
      unique (Nume, Versiune),
       constraint FK_TipSporPredefinitTipSpor foreign key (TipSporId) references "TipSpor"
    );

create table "Versiune" (
        Id BLOB not null,
       Aplicatie INTEGER,
       Caen INTEGER,
       Cor INTEGER,
       Spor INTEGER,
       primary key (Id)
    );

create table "Angajator" (
        Id BLOB not null,
       DetaliiId BLOB,
       TipActualizare INTEGER,
       Adresa TEXT,
       LocalitateId BLOB,
       ContactReprezentantLegal TEXT,
       ContactTelefon TEXT,
       ContactFax TEXT,
       ContactEmail TEXT,
       primary key (Id),
       constraint FK_AngajatorDetalii foreign key (DetaliiId) references "DetaliiAngajator",
       constraint FK_AngajatorLocalitate foreign key (LocalitateId) references "Localitate"
    );

create table "Contract" (
        Id BLOB not null,
       TipActualizare INTEGER,
       SalariatId BLOB,
       NumarContract TEXT,
       NumereContractVechi TEXT,
       DataContract TEXT,
       DateContractVechi TEXT,
       DataInceputContract TEXT,
       DataSfarsitContract TEXT,
       DataConsemnare TEXT,
       Salariu INTEGER,
       TipContract INTEGER,
       TipNorma INTEGER,
       TipDurata INTEGER,
       TimpMuncaNorma INTEGER,
       TimpMuncaDurata REAL,
       TimpMuncaIntervalTimp INTEGER,
       TimpMuncaRepartizare INTEGER,
       CorId BLOB,
       Detalii TEXT,
       ExceptieDataSfarsit INTEGER,
       DetaliiMutareId BLOB,
       Radiat INTEGER,
       StareCurentaId BLOB,
       primary key (Id),
       constraint FK_ContractSalariat foreign key (SalariatId) references "Salariat",
       constraint FK_ContractCor foreign key (CorId) references "Cor",
       constraint FK_ContractDetaliiMutare foreign key (DetaliiMutareId) references "ContractMutareDetalii",
       constraint FK_ContractStareCurenta foreign key (StareCurentaId) references "ContractStare"
    );

create table "ContractStare" (
        Id BLOB not null,
       Tip INTEGER,
       TipOperatie INTEGER,
       StarePrecedentaId BLOB,
       ContractId BLOB,
       DataIncetareSuspendare TEXT,
       DataIncetareDetasare TEXT,
       primary key (Id),
       constraint FK_ContractStareStarePrecedenta foreign key (StarePrecedentaId) references "ContractStare",
       constraint FK_ContractStareContract foreign key (ContractId) references "Contract"
    );

create table ContractStareActiv (
        ContractStareId BLOB not null,
       primary key (ContractStareId),
       constraint FK_ContractStareActivContractStare foreign key (ContractStareId) references "ContractStare"
    );

create table ContractStareReactivare (
        ContractStareActivId BLOB not null,
       TemeiLegal INTEGER,
       DataReactivare TEXT,
       Explicatie TEXT,
       primary key (ContractStareActivId),
       constraint FK_ContractStareReactivareContractStareActiv foreign key (ContractStareActivId) references ContractStareActiv
    );

create table ContractStareDetasare (
        ContractStareId BLOB not null,
       NationalitateId BLOB,
       AngajatorNume TEXT,
       AngajatorCui TEXT,
       DataInceput TEXT,
       DataSfarsit TEXT,
       DataIncetare TEXT,
       primary key (ContractStareId),
       constraint FK_ContractStareDetasareContractStare foreign key (ContractStareId) references "ContractStare",
       constraint FK_ContractStareDetasareNationalitate foreign key (NationalitateId) references "Nationalitate"
    );

create table ContractStareIncetare (
        ContractStareId BLOB not null,
       TemeiLegal INTEGER,
       DataIncetare TEXT,
       Explicatie TEXT,
       primary key (ContractStareId),
       constraint FK_ContractStareIncetareContractStare foreign key (ContractStareId) references "ContractStare"
    );

create table ContractStareMutare (
        ContractStareId BLOB not null,
       AngajatorNume TEXT,
       AngajatorCui TEXT,
       DataMutare TEXT,
       TemeiLegal TEXT,
       primary key (ContractStareId),
       constraint FK_ContractStareMutareContractStare foreign key (ContractStareId) references "ContractStare"
    );

create table ContractStareSuspendare (
        ContractStareId BLOB not null,
       TemeiLegal INTEGER,
       DataInceput TEXT,
       DataSfarsit TEXT,
       DataIncetare TEXT,
       Explicatie TEXT,
       primary key (ContractStareId),
       constraint FK_ContractStareSuspendareContractStare foreign key (ContractStareId) references "ContractStare"
    );

create table "DetaliiAngajator" (
        Id BLOB not null,
       Nume TEXT,
       DomeniuActivitateId BLOB,
       primary key (Id),
       constraint FK_DetaliiAngajatorDomeniuActivitate foreign key (DomeniuActivitateId) references "DomeniuActivitate"
    );

create table DetaliiAngajatorPersoanaFizica (
        DetaliiAngajatorId BLOB not null,
       Cnp TEXT,
       FormaJuridicaPF INTEGER,
       FormaOrganizarePF INTEGER,
       NationalitateId BLOB,
       ActIdentitatePF INTEGER,
       primary key (DetaliiAngajatorId),
       constraint FK_DetaliiAngajatorPersoanaFizicaDetaliiAngajator foreign key (DetaliiAngajatorId) references "DetaliiAngajator",
       constraint FK_DetaliiAngajatorPersoanaFizicaNationalitate foreign key (NationalitateId) references "Nationalitate"
    );

create table DetaliiAngajatorPersoanaJuridica (
        DetaliiAngajatorId BLOB not null,
       NivelInfiintare INTEGER,
       FormaJuridicaPJ INTEGER,
       FormaOrganizarePJ INTEGER,
       Cui TEXT,
       FormaProprietate INTEGER,
       NumeParinte TEXT,
       CuiParinte TEXT,
       primary key (DetaliiAngajatorId),
       constraint FK_DetaliiAngajatorPersoanaJuridicaDetaliiAngajator foreign key (DetaliiAngajatorId) references "DetaliiAngajator"
    );

create table "DetaliiSalariatStrain" (
        Id BLOB not null,
       DataInceputAutorizatie TEXT,
       DataSfarsitAutorizatie TEXT,
       TipAutorizatie INTEGER,
       primary key (Id)
    );

create table "Salariat" (
        Id BLOB not null,
       Radiat INTEGER,
       TipActualizare INTEGER,
       Nume TEXT,
       Prenume TEXT,
       NationalitateId BLOB,
       TipActIdentitate INTEGER,
       Cnp TEXT,
       CnpVechi TEXT,
       SerieItm TEXT,
       NumarItm TEXT,
       DetaliiSalariatStrainId BLOB,
       LocalitateId BLOB,
       Adresa TEXT,
       Mentiuni TEXT,
       Activ INTEGER,
       AngajatorId BLOB,
       TaraDomiciliuId BLOB,
       Apatrid INTEGER,
       primary key (Id),
       constraint FK_SalariatNationalitate foreign key (NationalitateId) references "Nationalitate",
       constraint FK_SalariatDetaliiSalariatStrain foreign key (DetaliiSalariatStrainId) references "DetaliiSalariatStrain",
       constraint FK_SalariatLocalitate foreign key (LocalitateId) references "Localitate",
       constraint FK_SalariatAngajator foreign key (AngajatorId) references "Angajator",
       constraint FK_SalariatTaraDomiciliu foreign key (TaraDomiciliuId) references "Nationalitate"
    );

create table "Spor" (
        Id BLOB not null,
       TipId BLOB,
       Valoare REAL,
       ContractId BLOB,
       IsProcent INTEGER,
       primary key (Id),
       constraint FK_SporTip foreign key (TipId) references "TipSpor",
       constraint FK_SporContract foreign key (ContractId) references "Contract"
    );

create table "AngajatorAudit" (
        AuditId  integer primary key autoincrement,
       TipActualizare INTEGER,
       Adresa TEXT,
       LocalitateId BLOB,
       ContactReprezentantLegal TEXT,
       ContactTelefon TEXT,
       ContactFax TEXT,
       ContactEmail TEXT,
       DetaliiId INTEGER,
       Id BLOB,
       AuditTimestamp TEXT,
       constraint FK_AngajatorAuditLocalitate foreign key (LocalitateId) references "Localitate",
       constraint FK_AngajatorAuditDetalii foreign key (DetaliiId) references "DetaliiAngajatorAudit",
       constraint FK_AngajatorAuditEntity foreign key (Id) references "Angajator"
    );

create table "ContractAudit" (
        AuditId  integer primary key autoincrement,
       TipActualizare INTEGER,
       SalariatId BLOB,
       NumarContract TEXT,
       NumereContractVechi TEXT,
       DataContract TEXT,
       DateContractVechi TEXT,
       DataInceputContract TEXT,
       DataSfarsitContract TEXT,
       DataConsemnare TEXT,
       Salariu INTEGER,
       TipContract INTEGER,
       TipNorma INTEGER,
       TipDurata INTEGER,
       TimpMuncaNorma INTEGER,
       TimpMuncaDurata REAL,
       TimpMuncaIntervalTimp INTEGER,
       TimpMuncaRepartizare INTEGER,
       CorId BLOB,
       Detalii TEXT,
       ExceptieDataSfarsit INTEGER,
       DetaliiMutareId BLOB,
       Radiat INTEGER,
       StareCurentaId INTEGER,
       Id BLOB,
       AuditTimestamp TEXT,
       constraint FK_ContractAuditSalariat foreign key (SalariatId) references "Salariat",
       constraint FK_ContractAuditCor foreign key (CorId) references "Cor",
       constraint FK_ContractAuditDetaliiMutare foreign key (DetaliiMutareId) references "ContractMutareDetalii",
       constraint FK_ContractAuditStareCurenta foreign key (StareCurentaId) references "ContractStareAudit",
       constraint FK_ContractAuditEntity foreign key (Id) references "Contract"
    );

create table "ContractStareAudit" (
        AuditId  integer primary key autoincrement,
       Tip INTEGER,
       TipOperatie INTEGER,
       StarePrecedentaId INTEGER,
       ContractId INTEGER,
       DataIncetareSuspendare TEXT,
       DataIncetareDetasare TEXT,
       Id BLOB,
       constraint FK_ContractStareAuditStarePrecedenta foreign key (StarePrecedentaId) references "ContractStareAudit",
       constraint FK_ContractStareAuditContract foreign key (ContractId) references "ContractAudit"
    );

create table ContractStareActivAudit (
        ContractStareAuditId INTEGER not null,
       primary key (ContractStareAuditId),
       constraint FK_ContractStareActivAuditContractStareAudit foreign key (ContractStareAuditId) references "ContractStareAudit"
    );

create table ContractStareReactivareAudit (
        ContractStareActivAuditId INTEGER not null,
       TemeiLegal INTEGER,
       DataReactivare TEXT,
       Explicatie TEXT,
       primary key (ContractStareActivAuditId),
       constraint FK_ContractStareReactivareAuditContractStareActivAudit foreign key (ContractStareActivAuditId) references ContractStareActivAudit
    );

create table ContractStareDetasareAudit (
        ContractStareAuditId INTEGER not null,
       NationalitateId BLOB,
       AngajatorNume TEXT,
       AngajatorCui TEXT,
       DataInceput TEXT,
       DataSfarsit TEXT,
       DataIncetare TEXT,
       primary key (ContractStareAuditId),
       constraint FK_ContractStareDetasareAuditContractStareAudit foreign key (ContractStareAuditId) references "ContractStareAudit",
       constraint FK_ContractStareDetasareAuditNationalitate foreign key (NationalitateId) references "Nationalitate"
    );

create table ContractStareIncetareAudit (
        ContractStareAuditId INTEGER not null,
       TemeiLegal INTEGER,
       DataIncetare TEXT,
       Explicatie TEXT,
       primary key (ContractStareAuditId),
       constraint FK_ContractStareIncetareAuditContractStareAudit foreign key (ContractStareAuditId) references "ContractStareAudit"
    );

create table ContractStareMutareAudit (
        ContractStareAuditId INTEGER not null,
       AngajatorNume TEXT,
       AngajatorCui TEXT,
       DataMutare TEXT,
       TemeiLegal TEXT,
       primary key (ContractStareAuditId),
       constraint FK_ContractStareMutareAuditContractStareAudit foreign key (ContractStareAuditId) references "ContractStareAudit"
    );

create table ContractStareSuspendareAudit (
        ContractStareAuditId INTEGER not null,
       DataInceput TEXT,
       DataSfarsit TEXT,
       DataIncetare TEXT,
       TemeiLegal INTEGER,
       Explicatie TEXT,
       primary key (ContractStareAuditId),
       constraint FK_ContractStareSuspendareAuditContractStareAudit foreign key (ContractStareAuditId) references "ContractStareAudit"
    );

create table "DetaliiAngajatorAudit" (
        AuditId  integer primary key autoincrement,
       Nume TEXT,
       DomeniuActivitateId BLOB,
       Id BLOB,
       constraint FK_DetaliiAngajatorAuditDomeniuActivitate foreign key (DomeniuActivitateId) references "DomeniuActivitate"
    );

create table DetaliiAngajatorPersoanaFizicaAudit (
        DetaliiAngajatorAuditId INTEGER not null,
       Cnp TEXT,
       FormaJuridicaPF INTEGER,
       FormaOrganizarePF INTEGER,
       NationalitateId BLOB,
       ActIdentitatePF INTEGER,
       primary key (DetaliiAngajatorAuditId),
       constraint FK_DetaliiAngajatorPersoanaFizicaAuditDetaliiAngajatorAudit foreign key (DetaliiAngajatorAuditId) references "DetaliiAngajatorAudit",
       constraint FK_DetaliiAngajatorPersoanaFizicaAuditNationalitate foreign key (NationalitateId) references "Nationalitate"
    );

create table DetaliiAngajatorPersoanaJuridicaAudit (
        DetaliiAngajatorAuditId INTEGER not null,
       NivelInfiintare INTEGER,
       FormaJuridicaPJ INTEGER,
       FormaOrganizarePJ INTEGER,
       Cui TEXT,
       FormaProprietate INTEGER,
       NumeParinte TEXT,
       CuiParinte TEXT,
       primary key (DetaliiAngajatorAuditId),
       constraint FK_DetaliiAngajatorPersoanaJuridicaAuditDetaliiAngajatorAudit foreign key (DetaliiAngajatorAuditId) references "DetaliiAngajatorAudit"
    );

create table "DetaliiSalariatStrainAudit" (
        AuditId  integer primary key autoincrement,
       DataInceputAutorizatie TEXT,
       DataSfarsitAutorizatie TEXT,
       TipAutorizatie INTEGER,
       Id BLOB
    );

create table "SalariatAudit" (
        AuditId  integer primary key autoincrement,
       Radiat INTEGER,
       TipActualizare INTEGER,
       Nume TEXT,
       Prenume TEXT,
       NationalitateId BLOB,
       TipActIdentitate INTEGER,
       Cnp TEXT,
       CnpVechi TEXT,
       SerieItm TEXT,
       NumarItm TEXT,
       DetaliiSalariatStrainId INTEGER,
       LocalitateId BLOB,
       Adresa TEXT,
       Mentiuni TEXT,
       Activ INTEGER,
       AngajatorId BLOB,
       TaraDomiciliuId BLOB,
       Apatrid INTEGER,
       Id BLOB,
       AuditTimestamp TEXT,
       constraint FK_SalariatAuditNationalitate foreign key (NationalitateId) references "Nationalitate",
       constraint FK_SalariatAuditDetaliiSalariatStrain foreign key (DetaliiSalariatStrainId) references "DetaliiSalariatStrainAudit",
       constraint FK_SalariatAuditLocalitate foreign key (LocalitateId) references "Localitate",
       constraint FK_SalariatAuditAngajator foreign key (AngajatorId) references "Angajator",
       constraint FK_SalariatAuditTaraDomiciliu foreign key (TaraDomiciliuId) references "Nationalitate",
       constraint FK_SalariatAuditEntity foreign key (Id) references "Salariat"
    );

create table "SporAudit" (
        AuditId  integer primary key autoincrement,
       TipId BLOB,
       Valoare REAL,
       ContractId INTEGER,
       IsProcent INTEGER,
       Id BLOB,
       constraint FK_SporAuditTip foreign key (TipId) references "TipSpor",
       constraint FK_SporAuditContract foreign key (ContractId) references "ContractAudit"
    );

create index IX_CorNume on "Cor" (Nume);

create index IX_CorParent on "Cor" (ParentId);

create index IX_DomeniuActivitateNume on "DomeniuActivitate" (Nume);

create index IX_DomeniuActivitateParent on "DomeniuActivitate" (ParentId);

create index IX_LocalitateJudet on "Localitate" (Judet);

create index IX_NationalitateCetatenie on "Nationalitate" (Cetatenie);

create index IX_AngajatorDetalii on "Angajator" (DetaliiId);

create index IX_AngajatorLocalitate on "Angajator" (LocalitateId);

create index IX_ContractSalariat on "Contract" (SalariatId);

create index IX_ContractNumarContract on "Contract" (NumarContract);

create index IX_ContractCor on "Contract" (CorId);

create index IX_ContractDetaliiMutare on "Contract" (DetaliiMutareId);

create index IX_ContractStareCurenta on "Contract" (StareCurentaId);

create index IX_ContractStareTip on "ContractStare" (Tip);

create index IX_ContractStareStarePrecedenta on "ContractStare" (StarePrecedentaId);

create index IX_ContractStareContract on "ContractStare" (ContractId);

create index IX_ContractStareDetasareNationalitate on ContractStareDetasare (NationalitateId);

create index IX_DetaliiAngajatorNume on "DetaliiAngajator" (Nume);

create index IX_DetaliiAngajatorDomeniuActivitate on "DetaliiAngajator" (DomeniuActivitateId);

create index IX_DetaliiAngajatorPersoanaFizicaCnp on DetaliiAngajatorPersoanaFizica (Cnp);

create index IX_DetaliiAngajatorPersoanaFizicaNationalitate on DetaliiAngajatorPersoanaFizica (NationalitateId);

create index IX_DetaliiAngajatorPersoanaJuridicaCui on DetaliiAngajatorPersoanaJuridica (Cui);

create index IX_SalariatNume on "Salariat" (Nume);

create index IX_SalariatNationalitate on "Salariat" (NationalitateId);

create index IX_SalariatDetaliiSalariatStrain on "Salariat" (DetaliiSalariatStrainId);

create index IX_SalariatLocalitate on "Salariat" (LocalitateId);

create index IX_SalariatAngajator on "Salariat" (AngajatorId);

create index IX_SalariatTaraDomiciliu on "Salariat" (TaraDomiciliuId);

create index IX_SporTip on "Spor" (TipId);

create index IX_SporContract on "Spor" (ContractId);

create index IX_AngajatorAuditLocalitate on "AngajatorAudit" (LocalitateId);

create index IX_AngajatorAuditDetalii on "AngajatorAudit" (DetaliiId);

create index IX_AngajatorAuditEntity on "AngajatorAudit" (Id);

create index IX_ContractAuditSalariat on "ContractAudit" (SalariatId);

create index IX_ContractAuditCor on "ContractAudit" (CorId);

create index IX_ContractAuditDetaliiMutare on "ContractAudit" (DetaliiMutareId);

create index IX_ContractAuditStareCurenta on "ContractAudit" (StareCurentaId);

create index IX_ContractAuditEntity on "ContractAudit" (Id);

create index IX_ContractStareAuditTip on "ContractStareAudit" (Tip);

create index IX_ContractStareAuditStarePrecedenta on "ContractStareAudit" (StarePrecedentaId);

create index IX_ContractStareAuditContract on "ContractStareAudit" (ContractId);

create index IX_ContractStareDetasareAuditNationalitate on ContractStareDetasareAudit (NationalitateId);

create index IX_DetaliiAngajatorAuditNume on "DetaliiAngajatorAudit" (Nume);

create index IX_DetaliiAngajatorAuditDomeniuActivitate on "DetaliiAngajatorAudit" (DomeniuActivitateId);

create index IX_DetaliiAngajatorPersoanaFizicaAuditCnp on DetaliiAngajatorPersoanaFizicaAudit (Cnp);

create index IX_DetaliiAngajatorPersoanaFizicaAuditNationalitate on DetaliiAngajatorPersoanaFizicaAudit (NationalitateId);

create index IX_DetaliiAngajatorPersoanaJuridicaAuditCui on DetaliiAngajatorPersoanaJuridicaAudit (Cui);

create index IX_SalariatAuditNume on "SalariatAudit" (Nume);

create index IX_SalariatAuditNationalitate on "SalariatAudit" (NationalitateId);

create index IX_SalariatAuditDetaliiSalariatStrain on "SalariatAudit" (DetaliiSalariatStrainId);

create index IX_SalariatAuditLocalitate on "SalariatAudit" (LocalitateId);

create index IX_SalariatAuditAngajator on "SalariatAudit" (AngajatorId);

create index IX_SalariatAuditTaraDomiciliu on "SalariatAudit" (TaraDomiciliuId);

create index IX_SalariatAuditEntity on "SalariatAudit" (Id);

create index IX_SporAuditTip on "SporAudit" (TipId);

create index IX_SporAuditContract on "SporAudit" (ContractId);

-- Lookup rows. Ids are random 16-byte GUIDs; children find their parent by code.

INSERT INTO Nationalitate (Id, Nume, Abreviere, Cetatenie) VALUES
    (randomblob(16), 'Romania', 'ROU', 0),
    (randomblob(16), 'Germania', 'DEU', 1),
    (randomblob(16), 'Italia', 'ITA', 1),
    (randomblob(16), 'Franta', 'FRA', 1),
    (randomblob(16), 'Spania', 'ESP', 1),
    (randomblob(16), 'Ungaria', 'HUN', 1),
    (randomblob(16), 'Bulgaria', 'BGR', 1),
    (randomblob(16), 'Marea Britanie', 'GBR', 2),
    (randomblob(16), 'Republica Moldova', 'MDA', 2),
    (randomblob(16), 'Ucraina', 'UKR', 2),
    (randomblob(16), 'Turcia', 'TUR', 2);

INSERT INTO Localitate (Id, CodSiruta, Nume, Judet) VALUES
    (randomblob(16), 179132, 'Bucuresti', 9),
    (randomblob(16), 40198, 'Brasov', 8),
    (randomblob(16), 54975, 'Cluj-Napoca', 13),
    (randomblob(16), 60419, 'Constanta', 14),
    (randomblob(16), 95060, 'Iasi', 24),
    (randomblob(16), 155243, 'Timisoara', 37);

INSERT INTO DomeniuActivitate (Id, Cod, Nume, Versiune, ParentId) VALUES
    (randomblob(16), '620', 'Activitati de servicii in tehnologia informatiei', 2, NULL),
    (randomblob(16), '471', 'Comert cu amanuntul in magazine nespecializate', 2, NULL),
    (randomblob(16), '692', 'Activitati de contabilitate si audit financiar; consultanta fiscala', 2, NULL);
INSERT INTO DomeniuActivitate (Id, Cod, Nume, Versiune, ParentId) VALUES
    (randomblob(16), '6201', 'Activitati de realizare a soft-ului la comanda', 2, (SELECT Id FROM DomeniuActivitate WHERE Cod = '620' AND Versiune = 2)),
    (randomblob(16), '6202', 'Activitati de consultanta in tehnologia informatiei', 2, (SELECT Id FROM DomeniuActivitate WHERE Cod = '620' AND Versiune = 2)),
    (randomblob(16), '4711', 'Comert cu amanuntul in magazine nespecializate, cu vanzare predominanta de produse alimentare', 2, (SELECT Id FROM DomeniuActivitate WHERE Cod = '471' AND Versiune = 2)),
    (randomblob(16), '6920', 'Activitati de contabilitate si audit financiar; consultanta in domeniul fiscal', 2, (SELECT Id FROM DomeniuActivitate WHERE Cod = '692' AND Versiune = 2));

INSERT INTO TipSpor (Id) VALUES
    (X'00000000000000000000000000000001'),
    (X'00000000000000000000000000000002'),
    (X'00000000000000000000000000000003'),
    (X'00000000000000000000000000000004');
INSERT INTO TipSporPredefinit (TipSporId, Nume, NumeAfisat, Descriere, Versiune) VALUES
    (X'00000000000000000000000000000001', 'SporVechime', 'Spor de vechime', 'Spor pentru vechimea in munca', 1),
    (X'00000000000000000000000000000002', 'SporNoapte', 'Spor de noapte', 'Spor pentru munca de noapte', 1),
    (X'00000000000000000000000000000003', 'SporOreSuplimentare', 'Spor ore suplimentare', 'Spor pentru orele lucrate peste program', 1),
    (X'00000000000000000000000000000004', 'SporConditiiGrele', 'Spor conditii grele', 'Spor pentru conditii grele de munca', 1);

INSERT INTO Versiune (Id, Aplicatie, Caen, Cor, Spor) VALUES (randomblob(16), 6, 2, 10, 1);
