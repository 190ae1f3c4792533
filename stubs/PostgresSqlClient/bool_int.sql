-- Stand-in for SQL Server: LINQ to SQL compares bit columns with 1 and 0, so PostgreSQL is given
-- an operator for boolean = integer.
CREATE OR REPLACE FUNCTION bool_eq_int(boolean, integer) RETURNS boolean
    AS 'SELECT $1 = ($2 <> 0)' LANGUAGE sql IMMUTABLE;
DO $$ BEGIN
    CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = bool_eq_int);
EXCEPTION WHEN duplicate_function THEN NULL;
END $$;
