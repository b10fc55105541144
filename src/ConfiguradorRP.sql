-- Schema of the program's database at revision 92, run by the Jet stand-in (stubs/OleDb.cs)
-- when the database file does not exist yet.
CREATE TABLE [info] ([versao] TEXT(10));
INSERT INTO [info] ([versao]) VALUES ('92');

CREATE TABLE [Empregado] (
    [idEmpregado] INTEGER PRIMARY KEY AUTOINCREMENT,
    [nome] TEXT(100),
    [matricula] TEXT(20),
    [pis] TEXT(15),
    [privilegio] LONG,
    [senha] TEXT(20),
    [cartao] TEXT(20)
);

CREATE TABLE [Digital] (
    [idDigital] INTEGER PRIMARY KEY AUTOINCREMENT,
    [idEmpregado] LONG,
    [idDedo] LONG,
    [valor] TEXT
);

CREATE TABLE [Equipamento] (
    [idEquipamento] INTEGER PRIMARY KEY AUTOINCREMENT,
    [nome] TEXT(50),
    [ip] TEXT(15),
    [porta] TEXT(10),
    [chave] LONG
);

CREATE TABLE [MarcacaoPonto] (
    [Nsr] LONG NOT NULL,
    [Pis] TEXT(15) NOT NULL,
    [Ano] LONG NOT NULL,
    [Mes] LONG NOT NULL,
    [Dia] LONG NOT NULL,
    [Hora] LONG NOT NULL,
    [Minuto] LONG NOT NULL,
    [DataHora] LONG NOT NULL,
    [NumSerieEquip] TEXT(20) NOT NULL,
    [Erro] BIT DEFAULT 0,
    CONSTRAINT [PrimaryKey] PRIMARY KEY ([Nsr], [NumSerieEquip])
);
CREATE INDEX [Nsr] ON [MarcacaoPonto] ([Nsr]);
CREATE INDEX [DataHora] ON [MarcacaoPonto] ([DataHora]);
CREATE INDEX [Erro] ON [MarcacaoPonto] ([Erro]);
CREATE INDEX [NumSerieEquip] ON [MarcacaoPonto] ([NumSerieEquip]);

CREATE TABLE [tmp_logs] (
    [nsr] LONG,
    [pis] TEXT(15),
    [ano] LONG,
    [mes] LONG,
    [dia] LONG,
    [hora] LONG,
    [minuto] LONG
);

CREATE TABLE [tmp_afd] (
    [Nsr] LONG,
    [TipoReg] LONG,
    [DataHora] LONG,
    [NumSerieEquip] TEXT(20),
    [Linha] TEXT(255)
);
