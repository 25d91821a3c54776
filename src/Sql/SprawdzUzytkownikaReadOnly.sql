-- Skrypty analiz wolno wykonywać tylko przez login, który nie może zmieniać danych.
IF IS_SRVROLEMEMBER('sysadmin') = 1 OR IS_MEMBER('db_owner') = 1 OR IS_MEMBER('db_datawriter') = 1 OR IS_MEMBER('db_ddladmin') = 1 RAISERROR('Użytkownik połączenia ma uprawnienia do zmiany danych. Skrypt może być wykonany tylko przez użytkownika tylko do odczytu.', 16, 1)
