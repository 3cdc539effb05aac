-- The user objects of the current database of one sys.objects type, given in @Type (U, V, P, FN, TF, IF, SO).
SELECT SCHEMA_NAME(o.schema_id) AS SchemaName, o.name AS ObjectName
FROM sys.objects AS o
WHERE o.type = @Type
  AND o.is_ms_shipped = 0
ORDER BY SchemaName, ObjectName;
