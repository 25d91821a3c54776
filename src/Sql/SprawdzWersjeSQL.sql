-- Moduł Analiz SQL wymaga SQL Server 2005 (wersja 9) lub nowszego.
DECLARE @wersja nvarchar(128)
SET @wersja = CAST(SERVERPROPERTY('ProductVersion') AS nvarchar(128))
IF CAST(PARSENAME(@wersja, 4) AS int) < 9 RAISERROR('Nieobsługiwana wersja serwera SQL. Wymagany jest SQL Server 2005 lub nowszy.', 16, 1)
