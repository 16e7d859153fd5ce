CREATE TABLE Clientes (
    ID int NOT NULL PRIMARY KEY,
    Nome varchar(100),
    Email varchar(100)
);
