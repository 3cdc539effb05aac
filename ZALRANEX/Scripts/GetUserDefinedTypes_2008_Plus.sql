-- The user defined data types of the current database, user defined table types included.
SELECT SCHEMA_NAME(t.schema_id) AS SchemaName, t.name AS TypeName
FROM sys.types AS t
WHERE t.is_user_defined = 1
ORDER BY SchemaName, TypeName;
