-- Brings an employer database to the current version (application 6, CAEN 2, COR 10, allowances 1).
-- Run by NhConfiguration.UpgradeDatabase through the sqlite3 shell, before InsertCOR.sql; any
-- output counts as a failure, so every statement here is silent and can run more than once.
CREATE VIEW IF NOT EXISTS ContractAuditView AS
    SELECT a.AuditId, a.Id, a.AuditTimestamp, a.NumarContract, a.DataContract, a.DataConsemnare,
           s.Tip AS Stare, s.TipOperatie
    FROM "ContractAudit" a LEFT JOIN "ContractStareAudit" s ON s.AuditId = a.StareCurentaId;

UPDATE Versiune SET Aplicatie = 6, Caen = 2, Cor = 10, Spor = 1;
