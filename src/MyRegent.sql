-- MyRegent.db3: each module's texts, read by LanguageManager. ModuleID is stored lower-case.
CREATE TABLE LanguageOld (
    ModuleID TEXT,
    ID TEXT,
    A TEXT,
    B TEXT,
    C TEXT
);
