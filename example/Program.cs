/*
 * Prints each Cliente in the ClienteBLL list, then calls getDadosClientes and prints the clients
 * returned, in order, by getPrimeiro, getProximo, getAnterior and getUltimo.
 */
using System;
using BLL;

class Program
{
    static void Mostra(string passo, Cliente c) => Console.WriteLine($"{passo}: {c.ID} {c.Nome} {c.Email}");

    static void Main()
    {
        ClienteBLL bll = new ClienteBLL();
        foreach (Cliente c in bll.getListaClientes())
            Mostra("lista", c);

        bll.getDadosClientes();
        Mostra("primeiro", bll.getPrimeiro());
        Mostra("próximo", bll.getProximo());
        Mostra("anterior", bll.getAnterior());
        Mostra("último", bll.getUltimo());
    }
}
