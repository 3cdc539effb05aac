-- The users of the current database (SQL, Windows, and external users and groups) with their default schema.
SELECT ISNULL(p.default_schema_name, '') AS SchemaName, p.name AS UserName
FROM sys.database_principals AS p
WHERE p.type IN ('S', 'U', 'G', 'E', 'X')
  AND p.principal_id > 4
ORDER BY p.name;
