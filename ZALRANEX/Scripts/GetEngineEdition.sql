-- One string cell: AZURE on Azure SQL Database (engine edition 5), otherwise the server's edition.
SELECT CASE WHEN CAST(SERVERPROPERTY('EngineEdition') AS int) = 5
            THEN CAST(N'AZURE' AS nvarchar(128))
            ELSE CAST(SERVERPROPERTY('Edition') AS nvarchar(128)) END AS EngineEdition;
