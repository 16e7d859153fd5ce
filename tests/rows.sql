INSERT INTO Clientes (ID, Nome, Email) VALUES
    (1, 'Ana', 'ana@exemplo.pt'), (2, 'Rui', 'rui@exemplo.pt'), (3, 'Eva', 'eva@exemplo.pt');
