-- Tables of a project database. The keys are the ones the "insert or replace" statements rely on.
CREATE TABLE IF NOT EXISTS Projects (id INTEGER PRIMARY KEY, name TEXT, nmsver INTEGER);
CREATE TABLE IF NOT EXISTS Models (name TEXT, projid INTEGER NOT NULL, modelid INTEGER NOT NULL, filename TEXT,
    PRIMARY KEY (projid, modelid));
CREATE TABLE IF NOT EXISTS sections (number TEXT NOT NULL, projid INTEGER NOT NULL, modelid INTEGER NOT NULL DEFAULT 0,
    filename TEXT, title TEXT, includedin TEXT NOT NULL DEFAULT '', stype INTEGER NOT NULL DEFAULT 0,
    PRIMARY KEY (projid, number));
