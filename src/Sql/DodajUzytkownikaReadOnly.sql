-- Zakłada login tylko do odczytu, jego użytkownika w bazie i członkostwo w db_datareader, każde tylko gdy go brak.
IF SUSER_SID('BribeviaMASqRO_User') IS NULL EXEC sp_addlogin 'BribeviaMASqRO_User', @password
IF USER_ID('BribeviaMASqRO_User') IS NULL EXEC sp_grantdbaccess 'BribeviaMASqRO_User'
IF IS_ROLEMEMBER('db_datareader', 'BribeviaMASqRO_User') = 0 EXEC sp_addrolemember 'db_datareader', 'BribeviaMASqRO_User'
