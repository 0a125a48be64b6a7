-- Stand-in for SQL Server's built-ins: the T-SQL functions that the program's SQL calls, defined for
-- PostgreSQL, which stands in for SQL Server here (see stubs/SqlServerStandIn.cs).
create or replace function getdate() returns timestamp as $$ select localtimestamp $$ language sql;
