-- The schemas of the current database with their owners, less the system and fixed role schemas.
SELECT s.name AS SchemaName, p.name AS PrincipalName
FROM sys.schemas AS s
INNER JOIN sys.database_principals AS p ON p.principal_id = s.principal_id
WHERE s.schema_id < 16384
  AND s.name NOT IN ('sys', 'INFORMATION_SCHEMA', 'guest')
ORDER BY s.name;
