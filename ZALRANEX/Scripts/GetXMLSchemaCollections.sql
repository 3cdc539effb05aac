-- The XML schema collections of the current database, less the built-in one of the sys schema.
SELECT SCHEMA_NAME(x.schema_id) AS SchemaName, x.name AS CollectionName
FROM sys.xml_schema_collections AS x
WHERE x.xml_collection_id > 1
ORDER BY SchemaName, CollectionName;
