-- Dane przykładowej bazy Analizy dla zastępczego serwera SQL (stubs/SqlServer).
CREATE TABLE Klienci (Id INTEGER PRIMARY KEY, Nazwa TEXT NOT NULL, Miasto TEXT NOT NULL);
CREATE TABLE Zamowienia (Id INTEGER PRIMARY KEY, KlientId INTEGER NOT NULL REFERENCES Klienci(Id), Data TEXT NOT NULL, Kwota REAL NOT NULL, Zaplacone INTEGER NOT NULL);
INSERT INTO Klienci VALUES (1, 'Alfa Sp. z o.o.', 'Kraków'), (2, 'Beta S.A.', 'Gdańsk'), (3, 'Gamma, Kowalski i wspólnicy', 'Kraków');
INSERT INTO Zamowienia VALUES
  (1, 1, '2026-01-15', 1200.50, 1),
  (2, 1, '2026-03-02', 80.00, 0),
  (3, 2, '2025-12-20', 450.00, 1),
  (4, 2, '2026-02-11', 3100.75, 1),
  (5, 3, '2026-04-30', 99.99, 0),
  (6, 3, '2026-05-05', 2500.00, 1);
