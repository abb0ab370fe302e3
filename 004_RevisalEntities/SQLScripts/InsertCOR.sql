-- The COR codes of the current version (10): groups first, then the occupations under them.
-- Codes already present are left as they are, so the script can run more than once.
INSERT OR IGNORE INTO Cor (Id, Cod, Nume, Versiune, ParentId) VALUES
    (randomblob(16), 2512, 'Dezvoltatori de software', 10, NULL),
    (randomblob(16), 2411, 'Contabili', 10, NULL),
    (randomblob(16), 4110, 'Functionari cu atributii generale', 10, NULL),
    (randomblob(16), 5223, 'Vanzatori in magazine', 10, NULL);
INSERT OR IGNORE INTO Cor (Id, Cod, Nume, Versiune, ParentId) VALUES
    (randomblob(16), 251201, 'Inginer de sistem software', 10, (SELECT Id FROM Cor WHERE Cod = 2512 AND Versiune = 10)),
    (randomblob(16), 251202, 'Programator', 10, (SELECT Id FROM Cor WHERE Cod = 2512 AND Versiune = 10)),
    (randomblob(16), 241103, 'Contabil', 10, (SELECT Id FROM Cor WHERE Cod = 2411 AND Versiune = 10)),
    (randomblob(16), 411001, 'Functionar administrativ', 10, (SELECT Id FROM Cor WHERE Cod = 4110 AND Versiune = 10)),
    (randomblob(16), 522301, 'Vanzator', 10, (SELECT Id FROM Cor WHERE Cod = 5223 AND Versiune = 10));
