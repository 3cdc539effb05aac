-- The user defined data types of the current database (SQL Server 2005 has no table types).
SELECT SCHEMA_NAME(t.schema_id) AS SchemaName, t.name AS TypeName
FROM sys.types AS t
WHERE t.is_user_defined = 1
  AND t.is_assembly_type = 0
ORDER BY SchemaName, TypeName;
