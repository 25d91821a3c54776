-- Zakładanie użytkownika tylko do odczytu wymaga loginu z rolą sysadmin.
IF IS_SRVROLEMEMBER('sysadmin') = 0 RAISERROR('Podany login nie ma uprawnień administratora serwera SQL (sysadmin).', 16, 1)
