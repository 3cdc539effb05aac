-- What each object of the current database references: its expressions and its foreign keys.
SELECT DISTINCT OBJECT_SCHEMA_NAME(d.referencing_id) + '.' + OBJECT_NAME(d.referencing_id) AS ReferencingObject,
       OBJECT_SCHEMA_NAME(d.referenced_id) + '.' + OBJECT_NAME(d.referenced_id) AS BaseObject,
       'sys.sql_expression_dependencies' AS Source
FROM sys.sql_expression_dependencies AS d
WHERE d.referencing_class = 1
  AND d.referenced_id IS NOT NULL
  AND d.referenced_id <> d.referencing_id
  AND OBJECT_NAME(d.referenced_id) IS NOT NULL
UNION
SELECT OBJECT_SCHEMA_NAME(fk.parent_object_id) + '.' + OBJECT_NAME(fk.parent_object_id),
       OBJECT_SCHEMA_NAME(fk.referenced_object_id) + '.' + OBJECT_NAME(fk.referenced_object_id),
       'sys.foreign_keys'
FROM sys.foreign_keys AS fk
WHERE fk.parent_object_id <> fk.referenced_object_id;
